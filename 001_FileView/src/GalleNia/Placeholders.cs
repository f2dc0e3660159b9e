namespace GalleNia
{
public enum BorderStyles { Fixed3D }
public enum MenuItemStates { }
public enum SpecialFolders { }
public class PIDL { }
public class SSLicenseProvider : System.ComponentModel.LicenseProvider { public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext c, System.Type t, object i, bool a) { return null; } }
}
