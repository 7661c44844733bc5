/*
 * Holds one CNC command entry: the command itself, its code text, a dimension, a length and a
 * tolerance. Values arrive either through the five-argument constructor or through the read-write
 * properties, which read and write the backing fields directly.
 */
using System.ComponentModel;

namespace ZalvaNex.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo : INotifyPropertyChanged
    {
        private CncCommand command;
        private double commandLength = 0;
        private double dimensionFromStartEnd = 0;
        private double commandTolerance = 0;
        private string commandCode = "";

        /// <summary>
        /// Leaves the three numbers at 0, the code at an empty string and the command at its type
        /// default, so callers set the properties afterwards.
        /// </summary>
        public CncCommandInfo()
        {

        }

        /// <summary>
        /// The argument order differs from the field order: the code comes second and the length
        /// precedes the tolerance, so positional callers must follow this signature.
        /// </summary>
        public CncCommandInfo(CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance)
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }

        public CncCommand Command { get => command; set => command = value; }
        public string CommandCode { get => commandCode; set => commandCode = value; }
        public double DimensionFromStartEnd { get => dimensionFromStartEnd; set => dimensionFromStartEnd = value; }
        public double CommandTolerance { get => commandTolerance; set => commandTolerance = value; }
        public double CommandLength { get => commandLength; set => commandLength = value; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
