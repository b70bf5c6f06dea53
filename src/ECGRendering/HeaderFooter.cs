namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
  /// <summary>
  /// This class by default doesn't put page number string. It puts user provided
  /// Left, Center and Right string on the corresponding printed page.
  /// </summary>
  public class HeaderFooter : IHeaderFooter
  {
    private string mLeft = null;
    private string mCenter = null;
    private string mRight = null;

    /// <summary>
    /// Supply custom HeaderFooter
    /// </summary>
    /// <param name="left">string for left hand corner of page</param>
    /// <param name="center">string for center of the page</param>
    /// <param name="right">string for right hand corner of the page</param>
    public HeaderFooter(string left, string center, string right) {
      mLeft = left;
      mCenter= center;
      mRight= right;
    }

	/// <summary>
	/// Implementation of IHeaderFooter interface
	/// </summary>
	/// <param name="current_page_number"></param>
	/// <returns></returns>
    public virtual string LeftField(int current_page_number) {
      // Null is a valid return value; what a null field prints is up to the renderer.
      return mLeft;
    }
    public virtual string CenterField(int current_page_number) {
      return mCenter;
    }
    public virtual string RightField(int current_page_number) {
      return mRight;
    }
  }

  /// <summary>
  /// Puts the page number on the left.
  /// </summary>
  public class HeaderFooterPageNumberOnLeft : HeaderFooter {

    /// <summary>
    /// Supply default HeaderFooter
    /// </summary>
    /// <param name="center">string to identify customer</param>
    /// <param name="right">string to identify vendor</param>
    public HeaderFooterPageNumberOnLeft(string center, string right) : base(null, center, right) {}

    public HeaderFooterPageNumberOnLeft() : base(null, null, null) {}

    /// <summary>
    /// Override string on left only
    /// </summary>
    /// <param name="current_page_number"></param>
    /// <returns></returns>
    public override string LeftField(int current_page_number) {
      return "Page "+ current_page_number;
    }
  }

  /// <summary>
  /// Puts the page number in the center.
  /// </summary>
  public class HeaderFooterPageNumberOnCenter : HeaderFooter {

    /// <summary>
    /// Supply default HeaderFooter
    /// </summary>
    /// <param name="left">string to identify customer</param>
    /// <param name="right">string to identify vendor</param>
    public HeaderFooterPageNumberOnCenter(string left, string right) : base(left, null, right) {}

    public HeaderFooterPageNumberOnCenter() : base(null, null, null) {}

    /// <summary>
    /// Override string on center only
    /// </summary>
    /// <param name="current_page_number"></param>
    /// <returns></returns>
    public override string CenterField(int current_page_number) {
      return "Page "+ current_page_number;
    }
  }

  /// <summary>
  /// Puts the page number on the right.
  /// </summary>
  public class HeaderFooterPageNumberOnRight : HeaderFooter {

    /// <summary>
    /// Supply default HeaderFooter
    /// </summary>
    /// <param name="left">string to identify customer</param>
    /// <param name="center">string to identify vendor</param>
    public HeaderFooterPageNumberOnRight(string left, string center) : base(left, center, null) {}

    public HeaderFooterPageNumberOnRight() : base(null, null, null) {}


    /// <summary>
    /// Override string on right only
    /// </summary>
    /// <param name="current_page_number"></param>
    /// <returns></returns>
    public override string RightField(int current_page_number) {
      return "Page "+ current_page_number;
    }
  }
}
