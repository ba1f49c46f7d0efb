/*
 * An UpdateRequest exposing the requesting software's code, read through requestingSoftwareInfo on
 * every access.
 */
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public class SoftwareUpdateRequest : UpdateRequest
    {
        public SoftwareCode softwareCode { get { return requestingSoftwareInfo.softwareCode; } }
    }
}
