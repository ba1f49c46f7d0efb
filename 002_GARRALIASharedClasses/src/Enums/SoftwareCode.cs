/*
 * Software identifiers; GARRALIA270DeviceInfo defaults to DEVICE2XX, and SoftwareUpdateRequest
 * exposes the requester's code.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum SoftwareCode
    {
        CALIB
        , DATADUMP        
        , UAS        
        , UPDATE        
        , VIRTUAL        
        , DEVICE2XX
        , SHERLOG
        , TANKTESTREP
    }
}
