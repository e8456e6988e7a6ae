/*
 * Holds one alert record as twelve public string fields, with no constructor or checks, so each
 * field stays null until a caller assigns it.
 */
namespace Nest
{
	public class sAlertInfoResp
	{
		public string Str_ExchSeg;
		public string Str_Symbol;
		public string Str_NestOrderNo;
		public string Str_User;
		public string Str_Source;
		public string Str_TargetId;
		public string Str_Operation;
		public string Str_ModeOfIntimation;
		public string Str_AlertValidity;
		public string Str_EmailAddr;
		public string Str_CellAddr;
		public string Str_AlertId;
	}
}
