using System.Collections.Generic;

namespace App.Terminal
{
  /// <summary>
  /// The terminal's reply to a PaymentTerminal request, laid out as the request is: a 4-digit
  /// length, a 2-character header, a 3-digit body length, then fields of a 2-character tag, a
  /// 3-digit length and the value. The terminal's own tags are not in the source; the result
  /// code is read under TrxnRespTag.
  /// </summary>
  internal class Response
  {
    public const string TrxnRespTag = "RS";

    public string RawResponse { get; set; }

    /// <summary>
    /// Fields in reply order. Parsing stops at the end of the body or at the first field that
    /// does not fit, keeping the fields read so far.
    /// </summary>
    private Dictionary<string, string> GetFields()
    {
      Dictionary<string, string> result = new Dictionary<string, string>();
      string raw = RawResponse ?? "";
      int bodyLength;
      if (raw.Length < 9 || !int.TryParse(raw.Substring(6, 3), out bodyLength))
        return result;
      int end = System.Math.Min(raw.Length, 9 + bodyLength);
      int start = 9;
      while (start + 5 <= end)
      {
        int length;
        if (!int.TryParse(raw.Substring(start + 2, 3), out length) || start + 5 + length > end)
          break;
        result[raw.Substring(start, 2).Trim()] = raw.Substring(start + 5, length);
        start += 5 + length;
      }
      return result;
    }

    /// <summary>
    /// The terminal's result code, or null when the reply has none.
    /// </summary>
    public string GetTrxnResp()
    {
      string code;
      return GetFields().TryGetValue(TrxnRespTag, out code) ? code : null;
    }

    public string ResponseText(int code)
    {
      if (code == 0)
        return "تراکنش با موفقیت انجام شد";
      return "تراکنش انجام نشد. کد پاسخ کارتخوان: " + code;
    }
  }
}
