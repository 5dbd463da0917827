/*
 * Enumerations shared by the UI code for anchoring, orientation, drag and drop, gestures, markup
 * layout, input and tweening. Three are marked Flags (anchor styles, mouse buttons and sprite
 * flip), so their members combine bitwise. The rest are single-choice values.
 */
using System;

[Flags]
public enum dfAnchorStyle
{
	Top = 1,
	Bottom = 2,
	Left = 4,
	Right = 8,
	/// <summary>
	/// All is 15, the bitwise OR of Top 1, Bottom 2, Left 4 and Right 8; the centering and
	/// Proportional bits are not included in it.
	/// </summary>
	All = 15,
	/// <summary>
	/// Values 16 and 32 are skipped, so these bits sit above the four edge bits without overlapping
	/// them.
	/// </summary>
	CenterHorizontal = 64,
	CenterVertical = 128,
	Proportional = 256,
	/// <summary>
	/// None is 0, so a value with no bits set compares equal to it.
	/// </summary>
	None = 0
}

public enum dfControlOrientation
{
	Horizontal = 0,
	Vertical = 1
}

public enum dfDragDropState
{
	None = 0,
	Dragging = 1,
	Dropped = 2,
	Denied = 3,
	Cancelled = 4,
	CancelledNoTarget = 5
}

public enum dfFillDirection
{
	Horizontal = 0,
	Vertical = 1
}

public enum dfGestureState
{
	None = 0,
	Possible = 1,
	Began = 2,
	Changed = 3,
	Ended = 4,
	Cancelled = 5,
	Failed = 6
}

public enum dfIntersectionType
{
	None = 0,
	Inside = 1,
	Intersecting = 2
}

public enum dfLanguageCode
{
	/// <summary>
	/// After None, members take implicit values starting at 1 and rising by one in declared order,
	/// so AB is 1 and AA is 2. Reordering or inserting members changes the stored numbers.
	/// </summary>
	None = 0,
	AB, AA, AF, SQ, AM, AR, AN, HY, AS, AE,
	AY, AZ, BA, EU, BE, BN, BH, BI, BS, BR,
	BG, MY, CA, CH, CE, ZH, CU, CV, KW, CO,
	HR, CS, DA, DV, NL, DZ, EN, EO, ET, FO,
	FJ, FI, FR, GD, GL, KA, DE, EL, GN, GU,
	HT, HA, HE, HZ, HI, HO, HU, IS, IO, ID,
	IA, IE, IU, IK, GA, IT, JA, JV, KL, KN,
	KS, KK, KM, KI, RW, KY, KV, KO, KJ, KU,
	LO, LA, LV, LI, LN, LT, LB, MK, MG, MS,
	ML, MT, GV, MI, MR, MH, MO, MN, NA, NV,
	ND, NR, NG, NE, SE, NO, NB, NN, NY, OC,
	OR, OM, OS, PI, PA, FA, PL, PT, PS, QU,
	RM, RO, RN, RU, SM, SG, SA, SC, SH, SR,
	SN, II, SD, SI, SK, SL, SO, ST, ES, SU,
	SW, SS, SV, TL, TY, TG, TA, TT, TE, TH,
	BO, TI, TO, TS, TN, TR, TK, TW, UG, UK,
	UR, UZ, VI, VO, WA, CY, FY, WO, XH, YI,
	YO, ZA, ZU
}

public enum dfMarkupDisplayType
{
	inline = 0,
	block = 1,
	listItem = 2,
	inlineBlock = 3,
	table = 4,
	inlineTable = 5,
	tableRowGroup = 6,
	tableHeaderGroup = 7,
	tableFooterGroup = 8,
	tableRow = 9,
	tableColumnGroup = 10,
	tableColumn = 11,
	tableCell = 12,
	tableCaption = 13,
	none = 14,
	inherit = 15
}

public enum dfMarkupTextAlign
{
	Left = 0,
	Right = 1,
	Center = 2,
	Justify = 3
}

public enum dfMarkupTextDecoration
{
	None = 0,
	Underline = 1,
	Overline = 2,
	/// <summary>
	/// This is not a Flags enum: LineThrough is 3, so a decoration is a single choice rather than a
	/// set of combinable bits.
	/// </summary>
	LineThrough = 3
}

public enum dfMarkupTokenType
{
	Invalid = 0,
	Text = 1,
	Whitespace = 2,
	Newline = 3,
	StartTag = 4,
	EndTag = 5
}

public enum dfMarkupVerticalAlign
{
	Baseline = 0,
	Top = 1,
	Middle = 2,
	Bottom = 3,
	/// <summary>
	/// None comes last here at 4, unlike the enums above where None is 0, so a default-initialized
	/// value is Baseline.
	/// </summary>
	None = 4
}

public enum dfMobileKeyboardTrigger
{
	Manual = 0,
	ShowOnFocus = 1,
	ShowOnClick = 2
}

[Flags]
public enum dfMouseButtons
{
	None = 0,
	Left = 1,
	Right = 2,
	/// <summary>
	/// Powers of two let held buttons combine; for example, Left|Right is 3.
	/// </summary>
	Middle = 4
}

/// <summary>
/// Values run row by row, so value / 3 gives the row (0 top to 2 bottom) and value % 3 gives the
/// column; MiddleCenter, 4, is row 1, column 1.
/// </summary>
public enum dfPivotPoint
{
	TopLeft = 0,
	TopCenter = 1,
	TopRight = 2,
	MiddleLeft = 3,
	MiddleCenter = 4,
	MiddleRight = 5,
	BottomLeft = 6,
	BottomCenter = 7,
	BottomRight = 8
}

public enum dfPlayDirection
{
	Forward = 0,
	Reverse = 1
}

public enum dfProgressFillMode
{
	Stretch = 0,
	Fill = 1
}

[Flags]
public enum dfSpriteFlip
{
	None = 0,
	FlipHorizontal = 1,
	/// <summary>
	/// FlipHorizontal|FlipVertical gives 3, which flips both axes.
	/// </summary>
	FlipVertical = 2
}

public enum dfTextScaleMode
{
	None = 0,
	ControlSize = 1,
	ScreenResolution = 2
}

public enum dfTweenLoopType
{
	Once = 0,
	Loop = 1,
	PingPong = 2
}

public enum dfVerticalAlignment
{
	Top = 0,
	Middle = 1,
	Bottom = 2
}
