/*
 * A monitor event that adds a free-text AdditionalDetails string.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public interface IUnknownEvent : IMonitorEvent
    {
        string AdditionalDetails { get; }
    }
}
