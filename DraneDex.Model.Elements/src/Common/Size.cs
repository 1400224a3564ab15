/*
 * Holds four edge distances in millimetres and in feet and keeps each pair in step. Assigning one
 * side converts the value through UnitConverter and writes the other side's backing field
 * directly. An assignment within 0.001 of the stored value is ignored, and while SetterLock.Locked
 * is true only the assigned unit is stored. One constructor chooses which unit set to assign, and
 * the copy constructor takes only the millimetre values from its source.
 */
using System;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common.Math;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Common
{
    public class Size : ISize
    {
        #region Private members

        /// <summary>
        /// Millimetre values; each is paired with the matching feet field below.
        /// </summary>
        private double _bottom;
        private double _left;
        private double _right;
        private double _top;
        private double _bottomFeet;
        private double _leftFeet;
        private double _rightFeet;
        private double _topFeet;

        #endregion

        #region Construction

        /// <summary>
        /// Only one unit set is assigned and the setters derive the other, so with isFeet true,
        /// Left is computed from LeftFeet.
        /// </summary>
        public Size (double left, double right, double top, double bottom, bool isFeet = false)
        {
            if (isFeet)
            {
                LeftFeet = left;
                RightFeet = right;
                TopFeet = top;
                BottomFeet = bottom;
            }
            else
            {
                Left = left;
                Right = right;
                Top = top;
                Bottom = bottom;
            }
        }

        /// <summary>
        /// A null source gives all zeros: the setters see no change from the initial 0, so the feet
        /// fields also stay 0. Feet values are recomputed from the copied millimetres, not copied
        /// from the source.
        /// </summary>
        public Size (ISize size)
        {
            Left = size?.Left ?? 0;
            Right = size?.Right ?? 0;
            Top = size?.Top ?? 0;
            Bottom = size?.Bottom ?? 0;
        }

        #endregion region
        #region Public Properties

        /// <inheritdoc />
        public double Bottom
        {
            get => _bottom;
            set
            {
                // Tolerance check: with 100.0 stored, assigning 100.0005 returns here and leaves
                // both units unchanged.
                if (Math.Abs(_bottom - value) < 0.001) return;
                _bottom = value;
                // When locked, the millimetre field is set but BottomFeet keeps its old value.
                if (SetterLock.Locked) return;
                // The conversion runs inside a SetterLock that is disposed when the setter
                // returns.
                using var locker = new SetterLock(false);
                // Writing the field rather than the BottomFeet property avoids re-entering the
                // other setter and its tolerance check.
                _bottomFeet = UnitConverter.MillimetersToFeet(_bottom, false);
            }
        }

        /// <inheritdoc />
        public double Left
        {
            get => _left;
            set
            {
                if (Math.Abs(_left - value) < 0.001) return;
                _left = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _leftFeet = UnitConverter.MillimetersToFeet(_left, false);
            }
        }

        /// <inheritdoc />
        public double Right
        {
            get => _right;
            set
            {
                if (Math.Abs(_right - value) < 0.001) return;
                _right = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _rightFeet = UnitConverter.MillimetersToFeet(_right, false);
            }
        }

        /// <inheritdoc />
        public double Top
        {
            get => _top;
            set
            {
                if (Math.Abs(_top - value) < 0.001) return;
                _top = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _topFeet = UnitConverter.MillimetersToFeet(_top, false);
            }
        }

        /// <inheritdoc />
        public double BottomFeet
        {
            get => _bottomFeet;
            set
            {
                // The same 0.001 threshold applies here in feet, which is about 0.3 mm, a coarser
                // step than in the millimetre setters.
                if (Math.Abs(_bottomFeet - value) < 0.001) return;
                _bottomFeet = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                // Converts back to millimetres; the Bottom setter is bypassed, so no further
                // conversion follows.
                _bottom = UnitConverter.FeetToMillimeters(_bottomFeet, false);
               
            }
        }

        /// <inheritdoc />
        public double LeftFeet
        {
            get => _leftFeet;
            set
            {
                if (Math.Abs(_leftFeet - value) < 0.001) return;
                _leftFeet = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _left = UnitConverter.FeetToMillimeters(_leftFeet, false);
            }
        }

        /// <inheritdoc />
        public double RightFeet
        {
            get => _rightFeet;
            set
            {
                if (Math.Abs(_rightFeet - value) < 0.001) return;
                _rightFeet = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _right = UnitConverter.FeetToMillimeters(_rightFeet, false);
            }
        }

        /// <inheritdoc />
        public double TopFeet
        {
            get => _topFeet;
            set
            {
                if (Math.Abs(_topFeet - value) < 0.001) return;
                _topFeet = value;
                if (SetterLock.Locked) return;
                using var locker = new SetterLock(false);
                _top = UnitConverter.FeetToMillimeters(_topFeet, false);
            }
        }
        #endregion

        /// <summary>
        /// Converts <see cref="ISize"/> to <see cref="String"/>
        /// </summary>
        public override string ToString()
        {
            // Shows only the millimetre values; the feet fields are left out.
            return $"{nameof(Left)}: {Left}, " +
                   $"{nameof(Right)}: {Right}, " +
                   $"{nameof(Top)}: {Top}, " +
                   $"{nameof(Bottom)}: {Bottom}";
        }
    }
}
