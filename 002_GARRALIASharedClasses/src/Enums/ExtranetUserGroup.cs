/*
 * Values mirror the group_id that ExtranetContact casts straight in; unlisted ids still cast, as
 * unnamed values.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum ExtranetUserGroup
    {
        garralia_admin = 1,
        garralia_repair = 2,
        garralia_backoffice = 3,
        dealer_admin = 4,
        dealer_backoffice = 5,
        agent_admin = 6,
        agent_backoffice = 7,
        customer = 99
    }
}
