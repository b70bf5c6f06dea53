namespace Zentevik.LanmeBex.DataSDK.HS1
{
  /// <summary>
  /// Command to erase patient data. Only the 36-byte header with the "epd" id is sent.
  /// </summary>
  class ErasePatientData : FileHeader
  {
    public new const string FileID = "epd";

    /// <summary>
    /// This file type needs just the file header, no record structure, etc.
    /// </summary>
    public ErasePatientData() : base(FileID)
    {
    }

    public ErasePatientData(byte[] buf, ref int offset)
      : base(buf, ref offset)
    {
    }
  }
}
