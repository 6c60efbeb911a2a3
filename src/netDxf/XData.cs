using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// Represents the extended data.
    /// </summary>
    public class XData
    {
        #region private fields

        private ApplicationRegistry appReg;
        private List<XDataRecord> xData;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the XData class.
        /// </summary>
        /// <param name="appReg">Application registry that defines this extended data.</param>
        public XData(ApplicationRegistry appReg)
        {
            this.appReg = appReg;
            this.xData = new List<XDataRecord>();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the identifier, the application which extended data belongs to.
        /// </summary>
        public ApplicationRegistry ApplicationRegistry
        {
            get { return this.appReg; }
            internal set { this.appReg = value; }
        }

        /// <summary>
        /// Gets or sets associated extended data.
        /// </summary>
        public List<XDataRecord> XDataRecord
        {
            get { return this.xData; }
            set
            {
                // A null list is rejected, so the getter never returns null after a set.
                if (value == null)
                    throw new NullReferenceException("value");
                this.xData = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Converts the value of the extended data appReg name to its equivalent string representation.
        /// </summary>
        /// <returns>A string representation of extended data.</returns>
        public override string ToString()
        {
            return this.ApplicationRegistry.Name;
        }

        #endregion
    }
}
