namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    // Interface that has header/footer functions
    public interface IHeaderFooter
    {
        // Left header/footer field string
        string LeftField(int current_page_number);

        // Center header/footer field string
        string CenterField(int current_page_number);

        // Right header/footer field string
        string RightField(int current_page_number);
    }
}
