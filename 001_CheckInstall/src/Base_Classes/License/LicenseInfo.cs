// One source for both parts: 001 (which defines CHECKINSTALL) compiles it as
// CheckInstall.Base_Classes.License.LicenseInfo, 003 as RentaZo.Base_Classes.License.LicenseInfo.
#if CHECKINSTALL
namespace CheckInstall.Base_Classes.License
#else
namespace RentaZo.Base_Classes.License
#endif
{
    /// <summary>
    /// The licence details that XMLLicenseInfo reads from and writes to license.xml for LicenseLogic:
    /// one number per licence kind, plus the serial number, hardware code, user name and company.
    /// They are the same details the recheck keeps, so the properties come from LicenseInfoRecheck.
    /// </summary>
    class LicenseInfo : LicenseInfoRecheck
    {
    }
}
