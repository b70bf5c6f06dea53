using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
   /// <summary>
   /// Summary description for <see cref="TrendingTimeComparer{T}"/>.
   /// </summary>
   public sealed class TrendingTimeComparer<T> : IComparer<T>
      where 
          T:ITrending
   {
      #region Member Variables

      bool mReverse;
      #endregion

      #region Creators / Destructors

      public TrendingTimeComparer()
      {
         mReverse = false;
      }

      public TrendingTimeComparer(bool reverse)
      {
         mReverse = reverse;
      }
      #endregion

      #region Operations

      #region IComparer Members

      /// <summary>
      ///   Compare two trending items by time for use in sorting.
      /// </summary>
      /// <param name="lhs">left hand side of the comparison.</param>
      /// <param name="rhs">right hand side of the comparison.</param>
      /// <returns>
      ///    0 if lhs and rhs are the same
      ///    positive value if lhs is greater then rhs
      ///    negative value if rhs is greater then lhs.
      ///    
      /// </returns>
      public int Compare(T lhs, T rhs)
      {
         // Ordering is by subtraction, which is correct only while the difference of the two times
         // fits in an int. reverse gives latest first.
         if (mReverse)
            return rhs.Milliseconds - lhs.Milliseconds;
         else
            return lhs.Milliseconds - rhs.Milliseconds;
      }
      #endregion

      #endregion
   }
}
