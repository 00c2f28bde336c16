/*
 * Expands the tokens of a HeaderFooterStruct pattern into concrete texts for one sheet. The
 * constructor copies the pattern's token dictionary and hands the copy, with the workbook and the
 * sheet name, to FindNames. It then fills the six section properties through Fill, which replaces
 * each token with its value from the copy. The pattern itself is only read, so one pattern can be
 * expanded for several sheets.
 */
using System.Collections.Generic;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
  public sealed class HeaderFooterSheet
  {
    private readonly ISheetWrapper sheet;
    private RunningContext context;
    private readonly HeaderFooterStruct muster;

    public HeaderFooterSheet(RunningContext context, HeaderFooterStruct muster, ISheetWrapper sheet)
    {
      this.context = context;
      this.muster = muster;
      this.sheet = sheet;

      // Kopie erzeugen die dann manipuliert wird.
      Tokens = new Dictionary<string, string>(muster.Tokens);
      FillTokens();
    }

    public Dictionary<string, string> Tokens { get; set; }

    private void FillTokens()
    {
      context.ExcelLegacyWrapper.FindNames(Tokens, context.Workbook, sheet.Name);
      FooterCenter = Fill(muster.FooterCenter, muster.TokensFooterCenter);
      FooterRight = Fill(muster.FooterRight, muster.TokensFooterRight);
      FooterLeft = Fill(muster.FooterLeft, muster.TokensFooterLeft);

      HeaderCenter = Fill(muster.HeaderCenter, muster.TokensHeaderCenter);
      HeaderLeft = Fill(muster.HeaderLeft, muster.TokensHeaderLeft);
      HeaderRight = Fill(muster.HeaderRight, muster.TokensHeaderRight);
    }

    public string HeaderRight { get; set; }

    public string HeaderLeft { get; set; }

    public string HeaderCenter { get; set; }

    public string FooterLeft { get; set; }

    public string FooterRight { get; set; }

    public string FooterCenter { get; set; }

    /// <summary>
    /// Returns the pattern unchanged when the section has no token array; otherwise it replaces
    /// every occurrence of each token with its value. For "Page ?[A] of [B]" with A empty and B =
    /// "3", the result is "Page  of 3". The optional token vanishes, while an empty B would have
    /// left "[B]" in place.
    /// </summary>
    private string Fill(string pattern, string[] musterTokens)
    {
      if (musterTokens == null) // Nicht aendern, wenn die Muster-Kopfzeile/Fusszeile nicht initialisiert ist, weil im Workbook noch keine dynamischen Kopf-/Fusszeilen vorhanden sind.
        return pattern;

      if (string.IsNullOrEmpty(pattern)) // Wenn der Muster-String leer ist auch den Result-String auf leer setzen.
        return string.Empty;

      foreach (string musterToken in musterTokens)
      {
        // Strips the leading "?[" or "[" and then every "]", so "?[A]" and "[A]" both look up the
        // key "A".
        string token = musterToken.StartsWith("?") ? musterToken.Substring(2) : musterToken.Substring(1);
        token = token.Replace("]", "");
        // The key exists when the dictionary was copied from the same pattern, since ParseTokens
        // adds every token name it finds; a missing key throws KeyNotFoundException.
        string value = Tokens[token];
        if (string.IsNullOrEmpty(value))
          value = musterToken.StartsWith("?") ? "" : musterToken;
        pattern = pattern.Replace(musterToken, value);
      }
      return pattern;
    }
  }
}
