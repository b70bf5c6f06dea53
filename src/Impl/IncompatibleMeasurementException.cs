/*
 * Reports a measurement whose type differs from the one required. Both types go to the base as
 * format arguments for msg_fmt, and are also kept in fields so callers can read them through
 * TypeExpected and TypeGot.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    internal class IncompatibleMeasurementException : InternalException
        {
        #region Methods
        /// <summary>
        /// Chains to the main constructor with a null inner exception, so both paths store the two
        /// types the same way.
        /// </summary>
        internal IncompatibleMeasurementException(string msg_fmt, MeasurementType t_expected, MeasurementType t_got)
            : this(null, msg_fmt, t_expected, t_got)
            {
            }

        internal IncompatibleMeasurementException(
            Exception inner_ex, string msg_fmt, MeasurementType t_expected, MeasurementType t_got)
            : base(inner_ex, msg_fmt, t_expected, t_got)
            {
            type_expected = t_expected;
            type_got = t_got;
            }
        #endregion // Methods 

        #region Properties
        internal MeasurementType TypeExpected
            {
            get
                {
                return type_expected;
                }
            }

        internal MeasurementType TypeGot
            {
            get
                {
                return type_got;
                }
            }
        #endregion // Properties

        #region Data
        private MeasurementType type_expected;
        private MeasurementType type_got;
        #endregion // Data
        }
    }
