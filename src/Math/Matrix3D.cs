using System;
using System.Runtime.InteropServices;

namespace Dorriria.Math
{
    /// <summary>
    /// Dorriria 3x3 Matrix Representation
    /// </summary>
    public struct Matrix3D : IMathObjectBase
    {
        #region Fields

        /// <summary>
        /// Row 1 of a 3x3 matrix.
        /// </summary>
        public Point3D Row1;

        /// <summary>
        /// Row 2 of a 3x3 matrix.
        /// </summary>
        public Point3D Row2;

        /// <summary>
        /// Row 3 of a 3x3 matrix.
        /// </summary>
        public Point3D Row3;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a Dorriria 3x3 matrix.
        /// </summary>
        /// <param name="Row1Input">Row 1 of a 3x3 matrix.</param>
        /// <param name="Row2Input">Row 2 of a 3x3 matrix.</param>
        /// <param name="Row3Input">Row 3 of a 3x3 matrix.</param>
        public Matrix3D(Point3D Row1Input, Point3D Row2Input, Point3D Row3Input)
        {
            Row1 = Row1Input;
            Row2 = Row2Input;
            Row3 = Row3Input;
        }

        /// <summary>
        /// Each row is read through the host's row accessor and copied into a Point3D.
        /// </summary>
        internal unsafe Matrix3D(matrix_33* Matrix)
        {
            Row1 = new Point3D(Module1.MatrixRow(Matrix, 0));
            Row2 = new Point3D(Module1.MatrixRow(Matrix, 1));
            Row3 = new Point3D(Module1.MatrixRow(Matrix, 2));
        }

        /// <summary>
        /// All nine cells are written row by row into host memory; the target must be a valid
        /// matrix_33.
        /// </summary>
        internal unsafe void ConvertDorriria(matrix_33* MCamMatrix)
        {
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 0), 0) = Row1[(Int32)Coordinate.X];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 0), 1) = Row1[(Int32)Coordinate.Y];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 0), 2) = Row1[(Int32)Coordinate.Z];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 1), 0) = Row2[(Int32)Coordinate.X];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 1), 1) = Row2[(Int32)Coordinate.Y];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 1), 2) = Row2[(Int32)Coordinate.Z];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 2), 0) = Row3[(Int32)Coordinate.X];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 2), 1) = Row3[(Int32)Coordinate.Y];
            *Module1.CoordinateAt(Module1.MatrixRow(MCamMatrix, 2), 2) = Row3[(Int32)Coordinate.Z];
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Allows a Matrix3D row-and-column coordinate to be retreived or changed.
        /// <param name="row">Row</param>
        /// <param name="col">Column</param>
        /// </summary>
        public double this [Int32 row, Int32 col]
        {
            get
            {
                // The indices are checked up front, so the trailing return is never reached. The
                // col value is passed on to the Point3D indexer, which treats it as a Coordinate
                // value.
                if (row < 0 || row > 2 || col < 0 || col > 2)
                    throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
                if (row == 0)
                    return Row1[col];
                else if (row == 1)
                    return Row2[col];
                else if (row == 2)
                    return Row3[col];
                return 0.0;
            }

            set
            {
                if (row < 0 || row > 2 || col < 0 || col > 2)
                    throw new Dorriria.App.Exceptions.InvalidArrayIndexException();

                // Because Point3D is a struct, assigning through RowN[col] changes the field in
                // place, which works only because RowN is a field and not a property.
                if (row == 0)
                    Row1[col] = value;
                else if (row == 1)
                    Row2[col] = value;
                else if (row == 2)
                    Row3[col] = value;
                return;
            }
        }

        /// <summary>
        /// Allows a Matrix row to be retrieved or changed.
        /// </summary>
        public Point3D this [Int32 index]
        {
            get
            {
                // Rows are zero-based from 0 to 2; any other index throws.
                if (index == 0)
                    return Row1;
                if (index == 1)
                    return Row2;
                if (index == 2)
                    return Row3;
                throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
            }

            set
            {
                if (index == 0)
                    Row1 = value;
                else if (index == 1)
                    Row2 = value;
                else if (index == 2)
                    Row3 = value;
                else throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
            }
        }

        /// <summary>
        /// Returns true if each point of the matrix is equal to its corresponding point in the compared matrix.
        /// </summary>
        /// <param name="obj">The 3x3 matrix to compare.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a Matrix3D is not equal.
            return obj is Matrix3D && Equals(this, (Matrix3D)obj);
        }

        /// <summary>
        /// Returns true if each point of the matrix is equal to its corresponding point in the compared matrix.
        /// </summary>
        /// <param name="Matrix1">Matrix 1</param>
        /// <param name="Matrix2">Matrix 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(Matrix3D Matrix1, Matrix3D Matrix2)
        {
            // All three rows must pass the per-axis tolerance test, which means all nine cells
            // must be within tolerance.
            return (Point3D.Equals(Matrix1[0], Matrix2[0]) &&
                Point3D.Equals(Matrix1[1], Matrix2[1]) &&
                Point3D.Equals(Matrix1[2], Matrix2[2])) ? true : false;
        }

        /// <summary>
        /// Two matrices are equal if each corresponding point is equal; i.e., the difference between
        /// the matrix points is smaller than the Dorriria System Tolerance:
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// </summary>
        /// <param name="Matrix1">Matrix 1</param>
        /// <param name="Matrix2">Matrix 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Matrix3D Matrix1, Matrix3D Matrix2)
        {
            return Equals(Matrix1, Matrix2);
        }

        /// <summary>
        /// Two matrices are <b>not</b> equal if the following criterion is met; i.e., the difference between
        /// the matrix points is smaller than the Dorriria System Tolerance:
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// </summary>
        /// <param name="Matrix1">Matrix 1</param>
        /// <param name="Matrix2">Matrix 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Matrix3D Matrix1, Matrix3D Matrix2)
        {
            return Equals(Matrix1, Matrix2) ? false : true;
        }

        #endregion
    }
}
