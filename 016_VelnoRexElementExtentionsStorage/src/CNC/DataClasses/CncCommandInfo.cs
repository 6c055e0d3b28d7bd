using System.ComponentModel;

namespace VelnoRex.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo : INotifyPropertyChanged
    {
        #region Private Fields

        private CncCommand command;
        private double commandLength;
        private double dimensionFromStartEnd;
        private double commandTolerance;
        private string commandCode = "";

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// The parameterless constructor leaves Command at its default, all three dimensions at
        /// zero and CommandCode empty rather than null.
        /// </summary>
        public CncCommandInfo()
        {
            ;
        }

        /// <summary>
        /// Values are stored exactly as passed, without range or null checks, so a null commandCode
        /// replaces the empty default.
        /// </summary>
        public CncCommandInfo( CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance )
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }

        /// <summary>
        /// Setters assign directly, with no validation.
        /// </summary>
        public CncCommand Command { get => command; set => command = value; }
        public string CommandCode { get => commandCode; set => commandCode = value; }
        public double DimensionFromStartEnd { get => dimensionFromStartEnd; set => dimensionFromStartEnd = value; }
        public double CommandTolerance { get => commandTolerance; set => commandTolerance = value; }
        public double CommandLength { get => commandLength; set => commandLength = value; }

        #endregion Public Properties

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events
    }
}
