// Stand-in for the host's licence server, which can't be had here. It always refuses: no module
// is licensed on this machine.
namespace Licensing
{
    public static class LicenseServer
    {
        public static bool IsLicensed(int moduleId) => false;
    }
}
