using System.Drawing;

namespace MathSolver
{
    /// <summary>
    /// Class to represent coordinate points in 2D space.
    /// </summary>
    public class ClassPoint
    {
        #pragma warning disable 1591
        public float X;
        public float Y;
        public bool XIsValid; //basically if we have a value
        public bool YIsValid;
        #pragma warning restore 1591
        public ClassPoint() { SetValues(0.0f, true, 0.0f, true); }
        /// <summary>
        /// Integer coordinates are widened to float, and both flags default to true.
        /// </summary>
        public ClassPoint(int iX, int iY) { SetValues(iX, true, iY, true); }
        public ClassPoint(int iX, bool bXIsValid, int iY, bool bYIsValid) { SetValues(iX, bXIsValid, iY, bYIsValid); }
        public ClassPoint(float fX, float fY) { SetValues(fX, true, fY, true); }
        public ClassPoint(float fX, bool bXIsValid, float fY, bool bYIsValid) { SetValues(fX, bXIsValid, fY, bYIsValid); }

        /// <summary>
        /// This function sets the values of the point. A bool is included to signify if the point is valid.
        /// If for example we use X to represent Day and Y to represent payment and nothing is paid on the second day.
        /// Then the bool for the paid value on day 2 would return false, invalidating the point.
        /// </summary>
        /// <param name="fX">The X value of the point</param>
        /// <param name="bXIsValid">If the X value is valid</param>
        /// <param name="fY">The Y value of the point</param>
        /// <param name="bYIsValid">If the Y value is valid</param>
        public void SetValues(float fX, bool bXIsValid, float fY, bool bYIsValid)
        {
            X = fX;
            XIsValid = bXIsValid;
            Y = fY;
            YIsValid = bYIsValid;
        }
        /// <summary>
        /// A point counts as valid only when both coordinates have a value, so one missing
        /// coordinate invalidates it.
        /// </summary>
        public bool IsValidPoint()
        {
            return (XIsValid && YIsValid);
        }
        /// <summary>
        /// Copies only the two validity flags; X and Y keep their own values. A null source is
        /// ignored, leaving both flags unchanged.
        /// </summary>
        public void TransferValidValues(ClassPoint tSourcePoint)
        {
            if (tSourcePoint == null)
            {
                return;
            }
            XIsValid = tSourcePoint.XIsValid;
            YIsValid = tSourcePoint.YIsValid;
        }

        /// <summary>
        /// Carries X and Y across unchanged and drops the validity flags, so an invalid point still
        /// converts to a drawable position.
        /// </summary>
        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }
}
