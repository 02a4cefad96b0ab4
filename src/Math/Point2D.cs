#define CODE_ANALYSIS

using System;
using System.Runtime.InteropServices;
using Dorriria.Support;

namespace Dorriria.Math
{
	#region Point2D

	/// <summary>
	/// Point2D structure that contains the 2D Point
	/// </summary>
	[Guid("036f5a2b-738d-455f-9047-211d7a1836b9")]
	[StructLayout(LayoutKind.Sequential)]
	public struct Point2D : IMathObject2D
	{
		#region Public Fields

		/// <summary>
		/// X component of point
		/// </summary>
		public double x;

		/// <summary>
		/// Y component of point
		/// </summary>
		public double y;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Point2D"/> structure using the specified parameters.
		/// </summary>
		/// <param name="XValue">X component of the 2D point geometry</param>
		/// <param name="YValue">Y component of the 2D point geometry</param>
		public Point2D(double XValue, double YValue)
		{
			// A plain field-wise constructor with no tolerance snapping, so values are stored
			// exactly.
			this.x = XValue;
			this.y = YValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Point2D"/> structure from a pointer.
		/// </summary>
		/// <param name="PointGeometry">A pointer to the Dorriria point</param>
		unsafe internal Point2D(p_2d* PointGeometry)
		{
			// Reads the first two elements of the native p array. The pointer must be valid and
			// non-null; it is dereferenced without a check.
			this.x = PointGeometry->p[0];
			this.y = PointGeometry->p[1];
		}

		#endregion

		#region Internal Methods/Subroutines

		/// <summary>
		/// Converts a CSharp point to a Native Dorriria point
		/// </summary>
		/// <param name="MCamPoint">A Native Dorriria point</param>
		unsafe internal void ConvertDorriria(p_2d * MCamPoint)
		{
			// Writes into caller-owned native memory. The caller must supply a valid p_2d pointer
			// with room for two doubles.
			MCamPoint->p[0] = this.x;
			MCamPoint->p[1] = this.y;
		}

		#endregion

		#region Public Methods/Functions

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the object</returns>
		public override string ToString()
		{
			// Four decimals under the current culture, e.g. (1.23456, 2) gives "X1.2346 Y2.0000".
			// The separator may differ by locale.
			return string.Format("X{0:F4} Y{1:F4}", this.x, this.y);
		}

		/// <summary>
		/// Overloads the add operator that adds two <see cref="Point2D"/> objects, then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The <see cref="Point2D"/> object containing the results of the operation</returns>
		public static Point2D operator +(Point2D Point1, Point2D Point2)
		{
			// The operator and the static Add share VectorManager.Add, so both give identical
			// results.
			return VectorManager.Add(Point1, Point2);
		}

		/// <summary>
		///	Static method that adds two <see cref="Point2D"/> objects, then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The <see cref="Point2D"/> object containing the results of the operation</returns>
		public static Point2D Add(Point2D Point1, Point2D Point2)
		{
			return VectorManager.Add(Point1, Point2);
		}

		/// <summary>
		/// Overloads the subtract operator that subtracts two <see cref="Point2D"/> objects, then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The <see cref="Point2D"/> object containing the results of the operation</returns>
		public static Point2D operator -(Point2D Point1, Point2D Point2)
		{
			return VectorManager.Subtract(Point1, Point2);
		}

		/// <summary>
		///	Static method that subtracts two <see cref="Point2D"/> objects, then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The <see cref="Point2D"/> object containing the results of the operation</returns>
		public static Point2D Subtract(Point2D Point1, Point2D Point2)
		{
			return VectorManager.Subtract(Point1, Point2);
		}

		/// <summary>
		/// Overloads the multiply operator that multiple two <see cref="Point2D"/> objects(dot product), then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The double value of the operation</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2225")]
		public static double operator *(Point2D Point1, Point2D Point2)
		{
			// * returns the scalar dot product, not a point, e.g. (1,2)*(3,4) = 1*3 + 2*4 = 11.
			return VectorManager.Dot(Point1, Point2);
		}

		/// <summary>
		/// Static method that multiple two <see cref="Point2D"/> objects(dot product), then returns the result
		/// </summary>
		/// <param name="Point1">The first object being operated on</param>
		/// <param name="Point2">The second object being operated on</param>
		/// <returns>The double value of the operation</returns>
		public static double Dot(Point2D Point1, Point2D Point2)
		{
			return VectorManager.Dot(Point1, Point2);
		}

		/// <summary>
		/// Method to get/set 2d Point Elements
		/// </summary>
		/// <param name="index">The element to get/set</param>
		/// <value>
		/// The value of the point element
		/// </value>
		/// <remarks>
		/// 0 = x, 1 = y
		/// </remarks>
		public double this[int index]
		{
			get
			{
				// Only 0 (x) and 1 (y) are valid. Any other index, including negative ones, throws
				// InvalidArrayIndexException.
				double value;

				// Get or Set the element based on array index
				if (index == 0)
				{
					value = this.x;
				}
				else if (index == 1)
				{
					value = this.y;
				}
				else
				{
                    throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
				}

				return value;
			}

			// Point2D is a struct, so setting through the indexer on a copy, such as a property
			// return, changes only that copy.
			set
			{
				// Get or Set the element based on array index
				if (index == 0)
				{
					this.x = value;
				}
				else if (index == 1)
				{
					this.y = value;
				}
				else
				{
					throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
				}
			}
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// Overrides the equality operator
		/// </summary>
		/// <param name="obj">The object to be compared</param>
		/// <returns>True if both objects are equal, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Null or an object that is not a Point2D is not equal.
			return obj is Point2D && (Point2D)obj == this;
		}

		/// <summary>
		/// Method to test to determine if two <see cref="Point2D"/> objects are equal
		/// </summary>
		/// <param name="Point1">The first object to be compared</param>
		/// <param name="Point2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean Equals(Point2D Point1, Point2D Point2)
		{
			bool result;

			// Each coordinate must differ by less than SystemTolerance. With tolerance 0.001, (1,
			// 1) equals (1.0005, 1) but not (1.002, 1). The test is not transitive.
			if (System.Math.Abs(Point1.x - Point2.x) < IO.SettingsManager.SystemTolerance &&
				System.Math.Abs(Point1.y - Point2.y) < IO.SettingsManager.SystemTolerance)
			{
				result = true;
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Overload the equality operator that tests if two <see cref="Point2D"/> objects are equal
		/// </summary>
		/// <param name="Point1">The first object to be compared</param>
		/// <param name="Point2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator ==(Point2D Point1, Point2D Point2)
		{
			return Equals(Point1, Point2);
		}

		/// <summary>
		/// Overload the inequality operator that tests if two <see cref="Point2D"/> objects are the same
		/// </summary>
		/// <param name="Point1">The first object to be compared</param>
		/// <param name="Point2">The second object to be compared</param>
		/// <returns>True if both objects are not the same, false if they are the same</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator !=(Point2D Point1, Point2D Point2)
		{
			// Exact negation of Equals, so == and != never both hold.
			return (Equals(Point1, Point2) == false);
		}

		#endregion
	}

	#endregion
}
