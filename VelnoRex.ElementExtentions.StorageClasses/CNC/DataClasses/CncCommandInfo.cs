/*
 * Holds one CNC command together with its code, offset from start or end, length and tolerance,
 * and raises PropertyChanged from each property setter so that listeners see every change made
 * after construction.
 */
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
        /// <summary>
        /// Starts as an empty string, so an instance built with the parameterless constructor has a
        /// non-null code until something assigns it.
        /// </summary>
        private string commandCode = "";

        #endregion Private Fields

        #region Public Properties

        public CncCommandInfo()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so no PropertyChanged events fire. The argument order
        /// differs from the field order: the code comes before the dimension, and the length comes
        /// before the tolerance.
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
        /// Setters assign directly, with no validation, and raise PropertyChanged.
        /// </summary>
        public CncCommand Command { get => command; set { command = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Command))); } }
        /// <summary>
        /// The event fires on every assignment, even when the new value equals the old one.
        /// </summary>
        public string CommandCode { get => commandCode; set { commandCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandCode))); } }
        public double DimensionFromStartEnd { get => dimensionFromStartEnd; set { dimensionFromStartEnd = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimensionFromStartEnd))); } }
        public double CommandTolerance { get => commandTolerance; set { commandTolerance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandTolerance))); } }
        public double CommandLength { get => commandLength; set { commandLength = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandLength))); } }

        #endregion Public Properties

        #region Public Events

        /// <summary>
        /// Stays null until a handler subscribes, and the setters' null-conditional invoke then
        /// does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events
    }
}
