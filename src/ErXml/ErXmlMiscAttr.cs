namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <summary>
    /// Record ids of the attributes that a param or a vital sign measurement carries besides its
    /// value; they share the codes of the ErXmlEventAttr attributes of the same name.
    /// </summary>
    enum ErXmlMiscAttr : short
    {
        SRC_NUM = (short)ErXmlEventAttr.erx_srcNum,
        MEAS_LABEL = (short)ErXmlEventAttr.erx_measLabel,
        PRECISION = (short)ErXmlEventAttr.erx_measPrecision
    }
}
