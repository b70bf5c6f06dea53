/*
 * Turns blood-pressure type and source enum values into the fixed strings written as serialized
 * attribute values, such as "alarmSource" and "measLabel". Each listed member maps to a literal
 * name. Any other value falls through to the enum's own ToString.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    static class BPUtility
    {
        public static string ToString(BPType bp_type)
        {
            switch (bp_type)
            {
                case BPType.mean:
                    return "mean";
                case BPType.systolic:
                    return "systolic";
                case BPType.diastolic:
                    return "diastolic";
                default:
                    // An unlisted but defined member yields its enum name, and an undefined
                    // numeric value yields its number as text.
                    return bp_type.ToString();
            }
        }

        public static string ToString(BPSource bp_src)
        {
            switch (bp_src)
            {
                case BPSource.NBP:
                    return "NBP";
                case BPSource.ABP:
                    return "ABP";
                case BPSource.Ao:
                    return "Ao";
                case BPSource.ART:
                    return "ART";
                case BPSource.PAP:
                    return "PAP";
                case BPSource.RAP:
                    return "RAP";
                case BPSource.CVP:
                    return "CVP";
                case BPSource.LAP:
                    return "LAP";
                case BPSource.ICP:
                    return "ICP";
                case BPSource.P1:
                    return "P1";
                case BPSource.P2:
                    return "P2";
                default:
                    // Same fallback as above: enum name for other defined members, digits for
                    // undefined values.
                    return bp_src.ToString();
            }
        }
    }
}
