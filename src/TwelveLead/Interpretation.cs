/*
 * Holds one interpretation statement read from an XML node: its code and its left and right
 * statement texts.
 */
using System.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal class Interpretation : IInterpretation
    {
        public Interpretation(XmlNode stmt_node)
        {
            // Reads only direct children named statementcode, leftstatement and rightstatement. A
            // missing one leaves its property null, and a repeated one keeps the last value.
            foreach (XmlNode child_node in stmt_node)
            {
                switch (child_node.Name)
                {
                    case "statementcode":
                        mCode = child_node.InnerText;
                        break;

                    case "leftstatement":
                        mLeftStatement = child_node.InnerText;
                        break;

                    case "rightstatement":
                        mRightStatement = child_node.InnerText;
                        break;

                    default:
                        break;
                }
            }
        }

        #region IInterpretation
        public string Code
        {
            get { return mCode; }
        }

        public string LeftStatement
        {
            get { return mLeftStatement; }
        }

        public string RightStatement
        {
            get {return mRightStatement;}
        }
        #endregion

        #region member variables
        private string mCode;
        private string mLeftStatement;
        private string mRightStatement;
        #endregion
    }
}
