/*
 * Company roles numbered so ExtranetContact can cast company_role_id values straight into them.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum ExtranetCompanyRole
    {
        GARRALIA = 1,
        Dealer = 2,
        Agent = 3,
        Customer = 4
    }
}
