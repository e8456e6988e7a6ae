unsafe partial class Module1
{
	/// <summary>
	/// Converts one native ranking record into managed values and pushes it to the client object in
	/// a single call. It reads 42 string pointers and 40 doubles from the native record, stages
	/// them in a Nest.sTopnValuesResp, then passes every field by position to SendTopnValues. The
	/// pointer is dereferenced directly, so it must point to a live record for the whole call. The
	/// strings are copied into managed memory by the string constructor, so nothing handed to the
	/// client refers to the native buffer after this method returns.
	/// </summary>
	internal unsafe static int OnSendTopnValues(Nest.CNestCallBacks *t, NestSpace.sTopnValues* pTopnValues)
	{
		// A staging record built fresh on each call. Fields that are skipped below keep whatever
		// value a newly constructed Nest.sTopnValuesResp holds, so no data from an earlier
		// callback can carry over.
		var pTopnValuesResp = new Nest.sTopnValuesResp();
		// Reused for every pointer field: the native record stores each string address as a 32-bit
		// unsigned integer, and each use casts it back to a byte pointer before reading.
		uint uiPtr;
		string lpszString;

		// The criteria and basket strings are read with no zero check, unlike every later string
		// field in this method. The string constructor reads bytes up to the first zero byte.
		uiPtr = pTopnValues->Str_TopnCriteria;
		lpszString = new string((sbyte*)uiPtr);
		pTopnValuesResp.Str_TopnCriteria = lpszString;

		// This is the second and last string read without a guard. All 40 exchange and symbol
		// slots that follow are read only when their address is non-zero.
		uiPtr = pTopnValues->Str_TopnBasket;
		lpszString = new string((sbyte*)uiPtr);
		pTopnValuesResp.Str_TopnBasket = lpszString;

		// The ten exchange "Topn" slots follow the same pattern. If the address is zero, the
		// matching response field is left untouched. For example, if only slots 1 to 3 are filled
		// natively and slots 4 to 10 are zero, then Str_ExchangeTopn4 through Str_ExchangeTopn10
		// keep their constructed default and are still passed to the client.
		uiPtr = pTopnValues->Str_ExchangeTopn1;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn1 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn2;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn2 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn3;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn3 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn4;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn4 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn5;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn5 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn6;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn6 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn7;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn7 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn8;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn8 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn9;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn9 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeTopn10;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeTopn10 = lpszString;
		}

		// The ten exchange "Botn" slots use the same zero-address guard. The index in each field
		// name pairs a slot with the same index in the symbol, value and previous-close groups
		// below, because each group is copied and passed position by position.
		uiPtr = pTopnValues->Str_ExchangeBotn1;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn1 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn2;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn2 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn3;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn3 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn4;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn4 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn5;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn5 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn6;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn6 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn7;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn7 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn8;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn8 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn9;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn9 = lpszString;
		}

		uiPtr = pTopnValues->Str_ExchangeBotn10;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_ExchangeBotn10 = lpszString;
		}

		// The ten symbol "Topn" slots, each guarded against a zero address. Slot n here lines up
		// with Str_ExchangeTopn n, dValueTopn n and dPrevCloseTopn n in the argument list.
		uiPtr = pTopnValues->Str_SymbolTopn1;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn1 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn2;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn2 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn3;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn3 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn4;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn4 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn5;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn5 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn6;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn6 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn7;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn7 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn8;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn8 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn9;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn9 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolTopn10;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolTopn10 = lpszString;
		}

		// The ten symbol "Botn" slots, the last of the 40 guarded string reads. After this point
		// no pointers are dereferenced, only plain numbers are copied.
		uiPtr = pTopnValues->Str_SymbolBotn1;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn1 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn2;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn2 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn3;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn3 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn4;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn4 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn5;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn5 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn6;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn6 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn7;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn7 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn8;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn8 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn9;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn9 = lpszString;
		}

		uiPtr = pTopnValues->Str_SymbolBotn10;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pTopnValuesResp.Str_SymbolBotn10 = lpszString;
		}
		// The twenty value doubles (Topn 1 to 10, then Botn 1 to 10) are copied straight across.
		// They need no null check or conversion, so every one is set even when its matching string
		// slot was zero.
		pTopnValuesResp.dValueTopn1 = pTopnValues->dValueTopn1;
		pTopnValuesResp.dValueTopn2 = pTopnValues->dValueTopn2;
		pTopnValuesResp.dValueTopn3 = pTopnValues->dValueTopn3;
		pTopnValuesResp.dValueTopn4 = pTopnValues->dValueTopn4;
		pTopnValuesResp.dValueTopn5 = pTopnValues->dValueTopn5;
		pTopnValuesResp.dValueTopn6 = pTopnValues->dValueTopn6;
		pTopnValuesResp.dValueTopn7 = pTopnValues->dValueTopn7;
		pTopnValuesResp.dValueTopn8 = pTopnValues->dValueTopn8;
		pTopnValuesResp.dValueTopn9 = pTopnValues->dValueTopn9;
		pTopnValuesResp.dValueTopn10 = pTopnValues->dValueTopn10;
		pTopnValuesResp.dValueBotn1 = pTopnValues->dValueBotn1;
		pTopnValuesResp.dValueBotn2 = pTopnValues->dValueBotn2;
		pTopnValuesResp.dValueBotn3 = pTopnValues->dValueBotn3;
		pTopnValuesResp.dValueBotn4 = pTopnValues->dValueBotn4;
		pTopnValuesResp.dValueBotn5 = pTopnValues->dValueBotn5;
		pTopnValuesResp.dValueBotn6 = pTopnValues->dValueBotn6;
		pTopnValuesResp.dValueBotn7 = pTopnValues->dValueBotn7;
		pTopnValuesResp.dValueBotn8 = pTopnValues->dValueBotn8;
		pTopnValuesResp.dValueBotn9 = pTopnValues->dValueBotn9;
		pTopnValuesResp.dValueBotn10 = pTopnValues->dValueBotn10;
		// The twenty previous-close doubles are copied the same way, completing the 40 numeric
		// fields.
		pTopnValuesResp.dPrevCloseTopn1 = pTopnValues->dPrevCloseTopn1;
		pTopnValuesResp.dPrevCloseTopn2 = pTopnValues->dPrevCloseTopn2;
		pTopnValuesResp.dPrevCloseTopn3 = pTopnValues->dPrevCloseTopn3;
		pTopnValuesResp.dPrevCloseTopn4 = pTopnValues->dPrevCloseTopn4;
		pTopnValuesResp.dPrevCloseTopn5 = pTopnValues->dPrevCloseTopn5;
		pTopnValuesResp.dPrevCloseTopn6 = pTopnValues->dPrevCloseTopn6;
		pTopnValuesResp.dPrevCloseTopn7 = pTopnValues->dPrevCloseTopn7;
		pTopnValuesResp.dPrevCloseTopn8 = pTopnValues->dPrevCloseTopn8;
		pTopnValuesResp.dPrevCloseTopn9 = pTopnValues->dPrevCloseTopn9;
		pTopnValuesResp.dPrevCloseTopn10 = pTopnValues->dPrevCloseTopn10;
		pTopnValuesResp.dPrevCloseBotn1 = pTopnValues->dPrevCloseBotn1;
		pTopnValuesResp.dPrevCloseBotn2 = pTopnValues->dPrevCloseBotn2;
		pTopnValuesResp.dPrevCloseBotn3 = pTopnValues->dPrevCloseBotn3;
		pTopnValuesResp.dPrevCloseBotn4 = pTopnValues->dPrevCloseBotn4;
		pTopnValuesResp.dPrevCloseBotn5 = pTopnValues->dPrevCloseBotn5;
		pTopnValuesResp.dPrevCloseBotn6 = pTopnValues->dPrevCloseBotn6;
		pTopnValuesResp.dPrevCloseBotn7 = pTopnValues->dPrevCloseBotn7;
		pTopnValuesResp.dPrevCloseBotn8 = pTopnValues->dPrevCloseBotn8;
		pTopnValuesResp.dPrevCloseBotn9 = pTopnValues->dPrevCloseBotn9;
		pTopnValuesResp.dPrevCloseBotn10 = pTopnValues->dPrevCloseBotn10;
		// The argument order is 2 leading strings, then 10 exchange Topn, 10 exchange Botn, 10
		// symbol Topn, 10 symbol Botn, 10 value Topn, 10 value Botn, 10 previous-close Topn and 10
		// previous-close Botn, which is 82 arguments in all. To add or reorder a slot, change the
		// native record, the staging record and this list together at the same position. Otherwise
		// values shift silently into the wrong parameters.
		Nest.CNest.GetClientObject().SendTopnValues(pTopnValuesResp.Str_TopnCriteria,pTopnValuesResp.Str_TopnBasket,pTopnValuesResp.Str_ExchangeTopn1,pTopnValuesResp.Str_ExchangeTopn2,pTopnValuesResp.Str_ExchangeTopn3,pTopnValuesResp.Str_ExchangeTopn4,pTopnValuesResp.Str_ExchangeTopn5,pTopnValuesResp.Str_ExchangeTopn6,pTopnValuesResp.Str_ExchangeTopn7,pTopnValuesResp.Str_ExchangeTopn8,pTopnValuesResp.Str_ExchangeTopn9,pTopnValuesResp.Str_ExchangeTopn10,pTopnValuesResp.Str_ExchangeBotn1,pTopnValuesResp.Str_ExchangeBotn2,pTopnValuesResp.Str_ExchangeBotn3,pTopnValuesResp.Str_ExchangeBotn4,pTopnValuesResp.Str_ExchangeBotn5,pTopnValuesResp.Str_ExchangeBotn6,pTopnValuesResp.Str_ExchangeBotn7,pTopnValuesResp.Str_ExchangeBotn8,pTopnValuesResp.Str_ExchangeBotn9,pTopnValuesResp.Str_ExchangeBotn10,pTopnValuesResp.Str_SymbolTopn1,pTopnValuesResp.Str_SymbolTopn2,pTopnValuesResp.Str_SymbolTopn3,pTopnValuesResp.Str_SymbolTopn4,pTopnValuesResp.Str_SymbolTopn5,pTopnValuesResp.Str_SymbolTopn6,pTopnValuesResp.Str_SymbolTopn7,pTopnValuesResp.Str_SymbolTopn8,pTopnValuesResp.Str_SymbolTopn9,pTopnValuesResp.Str_SymbolTopn10,pTopnValuesResp.Str_SymbolBotn1,pTopnValuesResp.Str_SymbolBotn2,pTopnValuesResp.Str_SymbolBotn3,pTopnValuesResp.Str_SymbolBotn4,pTopnValuesResp.Str_SymbolBotn5,pTopnValuesResp.Str_SymbolBotn6,pTopnValuesResp.Str_SymbolBotn7,pTopnValuesResp.Str_SymbolBotn8,pTopnValuesResp.Str_SymbolBotn9,pTopnValuesResp.Str_SymbolBotn10,pTopnValuesResp.dValueTopn1,pTopnValuesResp.dValueTopn2,pTopnValuesResp.dValueTopn3,pTopnValuesResp.dValueTopn4,pTopnValuesResp.dValueTopn5,pTopnValuesResp.dValueTopn6,pTopnValuesResp.dValueTopn7,pTopnValuesResp.dValueTopn8,pTopnValuesResp.dValueTopn9,pTopnValuesResp.dValueTopn10,pTopnValuesResp.dValueBotn1,pTopnValuesResp.dValueBotn2,pTopnValuesResp.dValueBotn3,pTopnValuesResp.dValueBotn4,pTopnValuesResp.dValueBotn5,pTopnValuesResp.dValueBotn6,pTopnValuesResp.dValueBotn7,pTopnValuesResp.dValueBotn8,pTopnValuesResp.dValueBotn9,pTopnValuesResp.dValueBotn10,pTopnValuesResp.dPrevCloseTopn1,pTopnValuesResp.dPrevCloseTopn2,pTopnValuesResp.dPrevCloseTopn3,pTopnValuesResp.dPrevCloseTopn4,pTopnValuesResp.dPrevCloseTopn5,pTopnValuesResp.dPrevCloseTopn6,pTopnValuesResp.dPrevCloseTopn7,pTopnValuesResp.dPrevCloseTopn8,pTopnValuesResp.dPrevCloseTopn9,pTopnValuesResp.dPrevCloseTopn10,pTopnValuesResp.dPrevCloseBotn1,pTopnValuesResp.dPrevCloseBotn2,pTopnValuesResp.dPrevCloseBotn3,pTopnValuesResp.dPrevCloseBotn4,pTopnValuesResp.dPrevCloseBotn5,pTopnValuesResp.dPrevCloseBotn6,pTopnValuesResp.dPrevCloseBotn7,pTopnValuesResp.dPrevCloseBotn8,pTopnValuesResp.dPrevCloseBotn9,pTopnValuesResp.dPrevCloseBotn10);
		// Every path that reaches the end returns 1. Nothing here looks at the client call's
		// outcome, so the native caller cannot tell a handled record from an ignored one.
		return 1;
	}

	/// <summary>
	/// Forwards the start of a ranking batch to the client object with no data. Nothing in this
	/// file tracks whether a Start was seen before SendTopnValues or End, so any bracketing order
	/// depends on the native caller.
	/// </summary>
	internal unsafe static int OnGetTopnValuesStart(Nest.CNestCallBacks *t)
	{
		// The client object is fetched again on each callback rather than cached, so the callbacks
		// always use whatever instance GetClientObject returns at that moment.
		Nest.CNest.GetClientObject().GetTopnValuesStart();
		return 1;
	}
	/// <summary>
	/// Closes the ranking batch that OnGetTopnValuesStart opened. It carries no data and returns 1
	/// like every callback here.
	/// </summary>
	internal unsafe static int OnGetTopnValuesEnd(Nest.CNestCallBacks *t)
	{
		Nest.CNest.GetClientObject().GetTopnValuesEnd();
		return 1;
	}
	/// <summary>
	/// Turns the two raw comment and alert-id strings into managed strings and forwards them to
	/// SendAlertResp in that order. Unlike the struct callbacks, neither pointer is checked, so
	/// both must point to zero-terminated text.
	/// </summary>
	internal unsafe static int OnSendAlertResp(Nest.CNestCallBacks *t, void* pClntData, sbyte* pComments, sbyte* pAlertId)
	{
		string strComments,strAlertId;
		// The comment string is read before the id, and the two arguments are passed in that same
		// order. Swapping them in the call would not fail to compile, because both are strings.
		strComments = new string(pComments);
		strAlertId = new string(pAlertId);
		Nest.CNest.GetClientObject().SendAlertResp(strComments,strAlertId);
		return 1;
	}
	/// <summary>
	/// Has the same shape as OnSendAlertResp, but forwards to CancelAlertResp. Both pointers are
	/// read without a zero check.
	/// </summary>
	internal unsafe static int OnCancelAlertResp(Nest.CNestCallBacks *t, void* pClntData, sbyte* pComments, sbyte* pAlertId)
	{
		string strComments,strAlertId;
		strComments = new string(pComments);
		strAlertId = new string(pAlertId);
		Nest.CNest.GetClientObject().CancelAlertResp(strComments,strAlertId);
		return 1;
	}
	/// <summary>
	/// The order-alert cancel response is marshalled exactly like the other two alert responses:
	/// comments first, then alert id, both unguarded, forwarded to CancelOrderAlertResp.
	/// </summary>
	internal unsafe static int OnCancelOrderAlertResp(Nest.CNestCallBacks *t, void* pClntData, sbyte* pComments, sbyte* pAlertId)
	{
		string strComments,strAlertId;
		strComments = new string(pComments);
		strAlertId = new string(pAlertId);
		Nest.CNest.GetClientObject().CancelOrderAlertResp(strComments,strAlertId);
		return 1;
	}
	/// <summary>
	/// Unpacks one native alert record into twelve managed strings and forwards them to
	/// SendAlertInfo. Seven fields are read only when their address is non-zero: exchange segment,
	/// symbol, order number, user, validity, email and cell. The other five (source, target id,
	/// operation, mode of intimation and alert id) are always dereferenced.
	/// </summary>
	internal unsafe static int OnSendAlertInfo(Nest.CNestCallBacks *t, NestSpace.sAlertInfo* pAlertInfo)
	{
		// A fresh staging record for each alert, so skipped optional fields fall back to the
		// constructed default instead of values from a previous alert.
		var pAlertInfoResp = new Nest.sAlertInfoResp();
		uint uiPtr;
		string lpszString;

		// The first four optional fields use the uiPtr guard. A zero address leaves the staging
		// field unset rather than producing a string.
		uiPtr = pAlertInfo->Str_ExchSeg;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_ExchSeg = lpszString;
		}

		uiPtr = pAlertInfo->Str_Symbol;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_Symbol = lpszString;
		}

		uiPtr = pAlertInfo->Str_NestOrderNo;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_NestOrderNo = lpszString;
		}

		uiPtr = pAlertInfo->Str_User;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_User = lpszString;
		}
		// Source, target id, operation and mode of intimation are cast and read directly, without
		// the uiPtr guard. These four must always be valid addresses in the native record.
		lpszString = new string((sbyte*)pAlertInfo->Str_Source);
		pAlertInfoResp.Str_Source = lpszString;
		lpszString = new string((sbyte*)pAlertInfo->Str_TargetId);
		pAlertInfoResp.Str_TargetId = lpszString;
		lpszString = new string((sbyte*)pAlertInfo->Str_Operation);
		pAlertInfoResp.Str_Operation = lpszString;
		lpszString = new string((sbyte*)pAlertInfo->Str_ModeOfIntimation);
		pAlertInfoResp.Str_ModeOfIntimation = lpszString;
		// Validity, email and cell are optional again and are read only when non-zero. For
		// example, an alert with only an email target set would leave Str_CellAddr at its default
		// while Str_EmailAddr gets the text.
		uiPtr = pAlertInfo->Str_AlertValidity;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_AlertValidity = lpszString;
		}

		uiPtr = pAlertInfo->Str_EmailAddr;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_EmailAddr = lpszString;
		}

		uiPtr = pAlertInfo->Str_CellAddr;
		if ((uiPtr) != 0)
		{
			lpszString = new string((sbyte*)uiPtr);
			pAlertInfoResp.Str_CellAddr = lpszString;
		}
		// The alert id is read unguarded and last, but it is placed at the end of the argument
		// list below to match that position.
		lpszString = new string((sbyte*)pAlertInfo->Str_AlertId);
		pAlertInfoResp.Str_AlertId = lpszString;
		// The twelve strings are passed in the same order they were read. Any change to the native
		// field set must keep this list and the staging record in step.
		Nest.CNest.GetClientObject().SendAlertInfo(pAlertInfoResp.Str_ExchSeg,pAlertInfoResp.Str_Symbol,pAlertInfoResp.Str_NestOrderNo,pAlertInfoResp.Str_User,pAlertInfoResp.Str_Source,pAlertInfoResp.Str_TargetId,pAlertInfoResp.Str_Operation,pAlertInfoResp.Str_ModeOfIntimation,pAlertInfoResp.Str_AlertValidity,pAlertInfoResp.Str_EmailAddr,pAlertInfoResp.Str_CellAddr,pAlertInfoResp.Str_AlertId);
		return 1;
	}
	/// <summary>
	/// Signals the client that a sequence of alert records is about to arrive. It carries no data
	/// and returns 1.
	/// </summary>
	internal unsafe static int OnGetAlertInfoStart(Nest.CNestCallBacks *t)
	{
		Nest.CNest.GetClientObject().GetAlertInfoStart();
		return 1;
	}
	/// <summary>
	/// Signals the end of the alert record sequence that OnGetAlertInfoStart opened.
	/// </summary>
	internal unsafe static int OnGetAlertInfoEnd(Nest.CNestCallBacks *t)
	{
		Nest.CNest.GetClientObject().GetAlertInfoEnd();
		return 1;
	}
	/// <summary>
	/// Converts the alert id, user and text pointers to managed strings in that order and forwards
	/// them to SendAlertUpdate. None of the three pointers is checked for zero.
	/// </summary>
	internal unsafe static int OnSendAlertUpdate(Nest.CNestCallBacks *t, void* pClntData, sbyte* pAlertId, sbyte* pUser, sbyte* pText)
	{
		string strAlertId,strUser,strText;
		strAlertId = new string(pAlertId);
		strUser = new string(pUser);
		strText = new string(pText);
		Nest.CNest.GetClientObject().SendAlertUpdate(strAlertId,strUser,strText);
		return 1;
	}
	/// <summary>
	/// Forwards the end of a default market-watch batch to the client. The client-data pointer is
	/// accepted to match the native callback signature but is not forwarded.
	/// </summary>
	internal unsafe static int OnGetDefaultMwEnd(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().GetDefaultMwEnd();
		return 1;
	}
	/// <summary>
	/// Forwards the start of a default market-watch batch. Note that this file declares End before
	/// Start, but the native caller decides the order in which they run.
	/// </summary>
	internal unsafe static int OnGetDefaultMwStart(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().GetDefaultMwStart();
		return 1;
	}
	/// <summary>
	/// Converts a market-watch name and its scrip-list text and forwards both unchanged. Any
	/// splitting of the list is left to the client's SendDefaultMw.
	/// </summary>
	internal unsafe static int OnSendDefaultMw(Nest.CNestCallBacks *t, void* pClntData, sbyte* pMarketWatch, sbyte* pMWScripList)
	{
		string strMarketWatch,strMWScripList;
		strMarketWatch = new string(pMarketWatch);
		strMWScripList = new string(pMWScripList);
		Nest.CNest.GetClientObject().SendDefaultMw(strMarketWatch,strMWScripList);
		return 1;
	}
	/// <summary>
	/// Converts the single response text for a transaction-password change and hands it to the
	/// client. This callback has no client-data parameter, unlike its neighbours.
	/// </summary>
	internal unsafe static int OnChangeTransPasswordResponse(Nest.CNestCallBacks *t, sbyte* pText)
	{
		string strText;
		strText = new string(pText);
		Nest.CNest.GetClientObject().ChangeTransPasswordResponse(strText);
		return 1;
	}
	/// <summary>
	/// Forwards one exchange-group settings string, read without a zero check, to
	/// SendExchGroupSettings.
	/// </summary>
	internal unsafe static int OnSendExchGroupSettings(Nest.CNestCallBacks *t, void* pClntData, sbyte* pMarketWatch)
	{
		string strMarketWatch;
		strMarketWatch = new string(pMarketWatch);
		Nest.CNest.GetClientObject().SendExchGroupSettings(strMarketWatch);
		return 1;
	}
	/// <summary>
	/// Passes the comment text that answers a set-exchange-group request to
	/// SetExchGroupSettingsResp.
	/// </summary>
	internal unsafe static int OnSetExchGroupSettingsResp(Nest.CNestCallBacks *t, void* pClntData, sbyte* pComments)
	{
		string strComments;
		strComments = new string(pComments);
		Nest.CNest.GetClientObject().SetExchGroupSettingsResp(strComments);
		return 1;
	}
	/// <summary>
	/// Forwards one exchange default market-watch string to SendExchDefaultMw. It follows the same
	/// single-string pattern as the settings callback above.
	/// </summary>
	internal unsafe static int OnSendExchDefaultMw(Nest.CNestCallBacks *t, void* pClntData, sbyte* pMarketWatch)
	{
		string strMarketWatch;
		strMarketWatch = new string(pMarketWatch);
		Nest.CNest.GetClientObject().SendExchDefaultMw(strMarketWatch);
		return 1;
	}
	/// <summary>
	/// Passes the comment text that answers a set-exchange-default-market-watch request to
	/// SetExchDefaultMWResp.
	/// </summary>
	internal unsafe static int OnSetExchDefaultMWResp(Nest.CNestCallBacks *t, void* pClntData, sbyte* pComments)
	{
		string strComments;
		strComments = new string(pComments);
		Nest.CNest.GetClientObject().SetExchDefaultMWResp(strComments);
		return 1;
	}
	/// <summary>
	/// Copies one native SIP enquiry row into 36 managed strings and forwards them positionally to
	/// SipEnquiry. Every field is cast and read directly with no zero check, so the native row must
	/// supply a valid zero-terminated string for each of the 36 fields.
	/// </summary>
	internal unsafe static int OnSipEnquiry(Nest.CNestCallBacks *t, void* pClntData, NestSpace.sSipEnquiryResp* pSipEnquiryResp)
	{
		// This staging record is separate from the native struct of the same name in NestSpace.
		// The Nest type is the managed copy and is discarded after the call.
		var pSipEnquiryRespStruct = new Nest.sSipEnquiryResp();
		string lpszString;
		// Each string field is cast straight from the native record to a byte pointer. Because
		// there is no uiPtr guard here, a zero address in any field is not filtered out as it is
		// in the alert and ranking callbacks.
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_ReportType);
		pSipEnquiryRespStruct.Str_ReportType = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SymbolName);
		pSipEnquiryRespStruct.Str_SymbolName = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Group);
		pSipEnquiryRespStruct.Str_Group = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Desc);
		pSipEnquiryRespStruct.Str_Desc = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AmcCode);
		pSipEnquiryRespStruct.Str_AmcCode = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Status);
		pSipEnquiryRespStruct.Str_Status = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_TransactionType);
		pSipEnquiryRespStruct.Str_TransactionType = lpszString;
		// Value and the fill quantity are kept as text. No number parsing happens here, so any
		// formatting the native side uses reaches the client as is.
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Value);
		pSipEnquiryRespStruct.Str_Value = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Qaunttofill);
		pSipEnquiryRespStruct.Str_Qaunttofill = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_DpSettlement);
		pSipEnquiryRespStruct.Str_DpSettlement = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_FolioNo);
		pSipEnquiryRespStruct.Str_FolioNo = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctOPeMode);
		pSipEnquiryRespStruct.Str_AcctOPeMode = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctId);
		pSipEnquiryRespStruct.Str_AcctId = lpszString;
		// The account id, name, PAN and KYC fields come in three numbered sets: base, 2 and 3.
		// Each set is copied and passed in that order, giving 12 consecutive arguments.
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctId2);
		pSipEnquiryRespStruct.Str_AcctId2 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctId3);
		pSipEnquiryRespStruct.Str_AcctId3 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctName);
		pSipEnquiryRespStruct.Str_AcctName = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctName2);
		pSipEnquiryRespStruct.Str_AcctName2 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_AcctName3);
		pSipEnquiryRespStruct.Str_AcctName3 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_PanNo);
		pSipEnquiryRespStruct.Str_PanNo = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_PanNo2);
		pSipEnquiryRespStruct.Str_PanNo2 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_PanNo3);
		pSipEnquiryRespStruct.Str_PanNo3 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Kyc);
		pSipEnquiryRespStruct.Str_Kyc = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Kyc2);
		pSipEnquiryRespStruct.Str_Kyc2 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_Kyc3);
		pSipEnquiryRespStruct.Str_Kyc3 = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipRegNo);
		pSipEnquiryRespStruct.Str_SipRegNo = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipTrachieNo);
		pSipEnquiryRespStruct.Str_SipTrachieNo = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipFreqNo);
		pSipEnquiryRespStruct.Str_SipFreqNo = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipPeriod);
		pSipEnquiryRespStruct.Str_SipPeriod = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipMonth);
		pSipEnquiryRespStruct.Str_SipMonth = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipDay);
		pSipEnquiryRespStruct.Str_SipDay = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipRegDate);
		pSipEnquiryRespStruct.Str_SipRegDate = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipEndDate);
		pSipEnquiryRespStruct.Str_SipEndDate = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_DayInd);
		pSipEnquiryRespStruct.Str_DayInd = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_SipNextInst);
		pSipEnquiryRespStruct.Str_SipNextInst = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_ExchSeg);
		pSipEnquiryRespStruct.Str_ExchSeg = lpszString;
		lpszString = new string((sbyte*)pSipEnquiryResp->Str_StatusInd);
		pSipEnquiryRespStruct.Str_StatusInd = lpszString;
		// There are 36 string arguments, matching the order of the reads above, from report type
		// through status indicator. Because all are strings, a misplaced field compiles cleanly,
		// so keep positions aligned with the client method's parameters when editing.
		Nest.CNest.GetClientObject().SipEnquiry(pSipEnquiryRespStruct.Str_ReportType,pSipEnquiryRespStruct.Str_SymbolName,pSipEnquiryRespStruct.Str_Group,pSipEnquiryRespStruct.Str_Desc,pSipEnquiryRespStruct.Str_AmcCode,pSipEnquiryRespStruct.Str_Status,pSipEnquiryRespStruct.Str_TransactionType,pSipEnquiryRespStruct.Str_Value,pSipEnquiryRespStruct.Str_Qaunttofill,pSipEnquiryRespStruct.Str_DpSettlement,pSipEnquiryRespStruct.Str_FolioNo,pSipEnquiryRespStruct.Str_AcctOPeMode,pSipEnquiryRespStruct.Str_AcctId,pSipEnquiryRespStruct.Str_AcctId2,pSipEnquiryRespStruct.Str_AcctId3,pSipEnquiryRespStruct.Str_AcctName,pSipEnquiryRespStruct.Str_AcctName2,pSipEnquiryRespStruct.Str_AcctName3,pSipEnquiryRespStruct.Str_PanNo,pSipEnquiryRespStruct.Str_PanNo2,pSipEnquiryRespStruct.Str_PanNo3,pSipEnquiryRespStruct.Str_Kyc,pSipEnquiryRespStruct.Str_Kyc2,pSipEnquiryRespStruct.Str_Kyc3,pSipEnquiryRespStruct.Str_SipRegNo,pSipEnquiryRespStruct.Str_SipTrachieNo,pSipEnquiryRespStruct.Str_SipFreqNo,pSipEnquiryRespStruct.Str_SipPeriod,pSipEnquiryRespStruct.Str_SipMonth,pSipEnquiryRespStruct.Str_SipDay,pSipEnquiryRespStruct.Str_SipRegDate,pSipEnquiryRespStruct.Str_SipEndDate,pSipEnquiryRespStruct.Str_DayInd,pSipEnquiryRespStruct.Str_SipNextInst,pSipEnquiryRespStruct.Str_ExchSeg,pSipEnquiryRespStruct.Str_StatusInd);
		return 1;
	}
	/// <summary>
	/// Marks the end of a SIP enquiry result set. It carries no data and returns 1.
	/// </summary>
	internal unsafe static int OnSipEnquiryEnd(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().SipEnquiryEnd();
		return 1;
	}
	/// <summary>
	/// Marks the start of a SIP enquiry result set, before any OnSipEnquiry rows for that request.
	/// </summary>
	internal unsafe static int OnSipEnquiryStart(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().SipEnquiryStart();
		return 1;
	}
	/// <summary>
	/// Copies twelve margin figures from the native calculation result into a staging record and
	/// forwards them to SpanCalc. Only doubles are involved, so there is no pointer reading and no
	/// string conversion, just value copies.
	/// </summary>
	internal unsafe static int OnSpanCalc(Nest.CNestCallBacks *t, void* pClntData, NestSpace.sSpanCalcResp* pSpanCalcResp)
	{
		var pSpanCalcRespStruct = new Nest.sSpanCalcResp();
		// The copy order here matches the argument order in the call below, starting with the
		// total requirement and ending with the additional pre-exposure margin.
		pSpanCalcRespStruct.dTotalReq = pSpanCalcResp->dTotalReq;
		pSpanCalcRespStruct.dSpanMrgTradeAcrPrdPrsnt = pSpanCalcResp->dSpanMrgTradeAcrPrdPrsnt;
		pSpanCalcRespStruct.dSpanReq = pSpanCalcResp->dSpanReq;
		pSpanCalcRespStruct.dExposureMrgPrsnt = pSpanCalcResp->dExposureMrgPrsnt;
		pSpanCalcRespStruct.dExpMargTradeAcrPrdPrsnt = pSpanCalcResp->dExpMargTradeAcrPrdPrsnt;
		pSpanCalcRespStruct.dSpreadBenefit = pSpanCalcResp->dSpreadBenefit;
		pSpanCalcRespStruct.dSpreadBenefitAcrPrd = pSpanCalcResp->dSpreadBenefitAcrPrd;
		pSpanCalcRespStruct.dAddMrgPrsnt = pSpanCalcResp->dAddMrgPrsnt;
		pSpanCalcRespStruct.dSpecialMrgPrsnt = pSpanCalcResp->dSpecialMrgPrsnt;
		pSpanCalcRespStruct.dTenderMrgPrsnt = pSpanCalcResp->dTenderMrgPrsnt;
		pSpanCalcRespStruct.dDelMrgPrsnt = pSpanCalcResp->dDelMrgPrsnt;
		pSpanCalcRespStruct.dAddPreExpMrgPrsnt = pSpanCalcResp->dAddPreExpMrgPrsnt;
		// Twelve double arguments are passed in positional order. A swap between any two would go
		// unnoticed by the compiler, because they share one type.
		Nest.CNest.GetClientObject().SpanCalc(pSpanCalcRespStruct.dTotalReq,pSpanCalcRespStruct.dSpanMrgTradeAcrPrdPrsnt,pSpanCalcRespStruct.dSpanReq,pSpanCalcRespStruct.dExposureMrgPrsnt,pSpanCalcRespStruct.dExpMargTradeAcrPrdPrsnt,pSpanCalcRespStruct.dSpreadBenefit,pSpanCalcRespStruct.dSpreadBenefitAcrPrd,pSpanCalcRespStruct.dAddMrgPrsnt,pSpanCalcRespStruct.dSpecialMrgPrsnt,pSpanCalcRespStruct.dTenderMrgPrsnt,pSpanCalcRespStruct.dDelMrgPrsnt,pSpanCalcRespStruct.dAddPreExpMrgPrsnt);
		return 1;
	}
	/// <summary>
	/// Marks the end of a margin calculation result. It returns 1 like every other callback in this
	/// class.
	/// </summary>
	internal unsafe static int OnSpanCalcEnd(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().SpanCalcEnd();
		return 1;
	}
	/// <summary>
	/// Marks the start of a margin calculation result, before the OnSpanCalc data callback.
	/// </summary>
	internal unsafe static int OnSpanCalcStart(Nest.CNestCallBacks *t, void* pClntData)
	{
		Nest.CNest.GetClientObject().SpanCalcStart();
		return 1;
	}

}
