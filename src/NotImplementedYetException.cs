namespace Zentevik.LanmeBex.DataSDK {
    /// <summary>
    /// This exception is intended to de-coratively spell out missing functionality, perhaps a pattern element.
    /// </summary>
    public class NotImplementedYetException:LanmeBexException{
        public NotImplementedYetException(string what): base(what) {
        }
        /// <summary>
        /// Created with an empty message.
        /// </summary>
        public NotImplementedYetException(): base("") {
        }
    }
}
