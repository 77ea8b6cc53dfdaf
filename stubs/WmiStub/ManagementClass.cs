// Stand-in for WMI (System.Management), whose Mono build throws NotImplementedException. No WMI
// class has instances here, so every query comes back empty.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        public object this[string propertyName] { get { return null; } }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        public IEnumerator<ManagementObject> GetEnumerator() { return new List<ManagementObject>().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ManagementClass
    {
        public ManagementClass(string path) { }

        public ManagementObjectCollection GetInstances() { return new ManagementObjectCollection(); }
    }
}
