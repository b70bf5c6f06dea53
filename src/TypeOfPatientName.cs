/*
 * Patient name layouts. LastName is 0, so it is the unset default.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public enum TypeOfPatientName
    {
        LastName,
        FirstName,
        LastAndFristName,
        FirstAndLastName,
        FullName,
        Unspecified
    }
}
