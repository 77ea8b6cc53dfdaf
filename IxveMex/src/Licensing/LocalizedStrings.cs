namespace Licensing
{
    /// <summary>
    /// Strongly typed access to LocalizedStrings.resx: the licence dialog's messages and the
    /// editor's button images.
    /// </summary>
    internal static class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Licensing.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                return resourceMan;
            }
        }

        internal static string ApplicationName { get { return ResourceManager.GetString("ApplicationName"); } }
        internal static string InvalidLicense { get { return ResourceManager.GetString("InvalidLicense"); } }
        internal static string Registering { get { return ResourceManager.GetString("Registering"); } }
        internal static string OrderPage { get { return ResourceManager.GetString("OrderPage"); } }
        /// <summary>
        /// {0} is the days left, {1} the evaluation period.
        /// </summary>
        internal static string daysRemaining { get { return ResourceManager.GetString("daysRemaining"); } }
        internal static string ThankYouForBetaTesting { get { return ResourceManager.GetString("ThankYouForBetaTesting"); } }
        internal static string betaExpired { get { return ResourceManager.GetString("betaExpired"); } }
        internal static string evaluationExpired { get { return ResourceManager.GetString("evaluationExpired"); } }

        internal static global::System.Drawing.Bitmap btn_0 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_0"); } }
        internal static global::System.Drawing.Bitmap btn_1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_1"); } }
        internal static global::System.Drawing.Bitmap btn_2 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_2"); } }
        internal static global::System.Drawing.Bitmap btn_3 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_3"); } }
        internal static global::System.Drawing.Bitmap btn_6 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_6"); } }
        internal static global::System.Drawing.Bitmap delete { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete"); } }
    }
}
