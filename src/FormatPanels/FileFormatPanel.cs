using System;

using System.Windows.Forms;
using WddFileConverter.RangeControl;
using System.Web.Script.Serialization;

namespace WddFileConverter.FormatPanels
{
	public enum ESeparator { Comma, Semicolon, Tab }
	public enum ETimestampFormat { Absolute, Relative, Sample }
	/// <summary>
	/// Members run from coarsest to finest, so their underlying values rise as precision grows
	/// finer.
	/// </summary>
	public enum ETimestampPrecision { msec_100, msec_10, msec_1, usec_100, usec_10, usec_1 }
	public enum ETimeFormat { Relative, Absolute }
	public enum EDecimalFormat { Dot, Comma }
	public enum EDataPrecision { Double, Single }
	/// <summary>
	/// Sign gives the direction and magnitude the axis, so each negative member is the exact
	/// negation of its positive one; Scalar is zero with no axis.
	/// </summary>
	enum ResponseDirection 
	{
		PosXTranslation = 1, NegXTranslation = -1, PosYTranslation = 2, NegYTranslation = -2, PosZTranslation = 3, NegZTranslation = -3,
		PosXRotation = 4, NegXRotation = -4, PosYRotation = 5, NegYRotation = -5, PosZRotation = 6, NegZRotation = -6,
		Scalar = 0
	}
	/// <summary>
	/// UFF58 function type codes, written as integers into the dataset's record 6.
	/// </summary>
	enum FunctionType { TimeResponse = 1 }
	/// <summary>
	/// UFF58 specific data type codes, written as integers into the axis records.
	/// </summary>
	enum SpecificDataType { Unknown = 0, General = 1, Temperature = 5, Time = 17 }
}
