namespace Licensing {
	using System;
	using System.IO;
	using System.Reflection;

	
	/// <summary>
	/// This class loads the main (startup) assembly from an embedded resource in the executable.
	/// </summary>
	internal sealed class EmbeddedAssemblyLoader {

        /// <summary>
        /// The static constructor runs once, before the class is first used. It decodes and loads
        /// the resource whose name equals this assembly's own name. If no such resource exists,
        /// loadedAssembly stays null.
        /// </summary>
        static EmbeddedAssemblyLoader() 
	{
		if( EmbeddedAssemblyLoader.loadedAssembly != null ){ return; }
		Assembly currentAssembly = Assembly.GetExecutingAssembly();
		string resourceName = currentAssembly.GetName().Name;

		String[] names = currentAssembly.GetManifestResourceNames();
		for (int i = 0; i < names.Length; i++)
		{
			if (resourceName == names[i])
			{
				Stream stm = currentAssembly.GetManifestResourceStream(resourceName);
				byte[] ba = ResourceBlobReader.DecodeBlob(stm);
				stm.Close();
				EmbeddedAssemblyLoader.loadedAssembly = Assembly.Load(ba);
				break;
			}
		}		
	}
	
	private static readonly System.Reflection.Assembly loadedAssembly;
	
	/// <summary>
	/// Add eventhandler for the resource resolver event
	/// </summary>
	internal static void RegisterResourceResolver()
	{
		// The runtime raises this event only after its normal lookup for a manifest resource
		// fails.
		System.AppDomain.CurrentDomain.ResourceResolve+= new System.ResolveEventHandler(OnResourceResolve);
	}
	
	/// <summary>
	/// Resolves a resource that is not found by returning the loaded assembly that holds it
	/// </summary>
    private static System.Reflection.Assembly OnResourceResolve(Object sender, ResolveEventArgs args)
	{		
		// This handler is called only when the common language runtime fails to find a resource.
		if( EmbeddedAssemblyLoader.loadedAssembly != null ){
		String[] names = EmbeddedAssemblyLoader.loadedAssembly.GetManifestResourceNames();
		for (int i = 0; i < names.Length; i++)
		{
			// The loaded assembly is returned only when it holds a resource with exactly the
			// requested name. Otherwise null lets the lookup fail as usual.
			if( names[i] == args.Name )return EmbeddedAssemblyLoader.loadedAssembly;			
		}
		return null;
		}
		else return EmbeddedAssemblyLoader.loadedAssembly;
	}

    }
}
