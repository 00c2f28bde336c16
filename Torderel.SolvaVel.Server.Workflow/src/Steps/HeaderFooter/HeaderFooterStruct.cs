/*
 * Holds the six header and footer section patterns and extracts their bracketed tokens as each one
 * is assigned. Each setter stores the text and calls ParseTokens. ParseTokens records the full
 * token texts in the matching Tokens… array and adds each token name to the shared Tokens
 * dictionary with an empty value. Tokens is created in the constructor, and HeaderFooterSheet
 * later copies it and fills in the values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
  public sealed class HeaderFooterStruct
  {
    /// <summary>
    /// Matches "[name]" or "?[name]", where name holds no brackets and the opening is not preceded
    /// by "&amp;". In "&amp;[X] ?[Y]" only "?[Y]" matches, giving complete "?[Y]" and token "Y".
    /// </summary>
    private const string TokenPattern = "(?<!&)(?<complete>(?<opt>\\?)?\\[(?<token>[^\\]\\[]+)\\])";

    private string headerLeft;

    private string headerCenter;

    private string headerRight;

    private string footerLeft;

    private string footerCenter;

    private string footerRight;

    public HeaderFooterStruct()
    {
      Tokens = new Dictionary<string, string>();
      Optional = new List<string>();
    }

    public string HeaderLeft
    {
      get { return headerLeft; }

      set
      {
        headerLeft = value;
        TokensHeaderLeft = ParseTokens(value);
      }
    }

    /// <summary>
    /// Returns null, not an empty array, for an empty value or one with no tokens. A repeated name
    /// is added to Tokens once but appears in the result once per occurrence.
    /// </summary>
    private string[] ParseTokens(string value)
    {
      if (String.IsNullOrEmpty(value))
        return null;

      MatchCollection matches = Regex.Matches(value, TokenPattern);
      List<string> list = new List<string>();
      foreach (Match match in matches)
      {
        if (match.Groups["token"].Success)
        {
          string token = match.Groups["token"].Value;
          if (!Tokens.ContainsKey(token))
            Tokens.Add(token, String.Empty);
          list.Add(match.Groups["complete"].Value);
        }
      }
      if (list.Count == 0)
        return null;
      return list.ToArray();
    }

    public string HeaderCenter
    {
      get { return headerCenter; }

      set
      {
        headerCenter = value;
        TokensHeaderCenter = ParseTokens(value);
      }
    }

    public string HeaderRight
    {
      get { return headerRight; }

      set
      {
        headerRight = value;
        TokensHeaderRight = ParseTokens(value);
      }
    }

    public string FooterLeft
    {
      get { return footerLeft; }

      set
      {
        footerLeft = value;
        TokensFooterLeft = ParseTokens(value);
      }
    }

    public string FooterCenter
    {
      get { return footerCenter; }

      set
      {
        footerCenter = value;
        TokensFooterCenter = ParseTokens(value);
      }
    }

    public string FooterRight
    {
      get { return footerRight; }

      set
      {
        footerRight = value;
        TokensFooterRight = ParseTokens(value);
      }
    }
    
    /// <summary>
    /// Keys are token names without brackets or "?"; ParseTokens only ever adds them with empty
    /// values.
    /// </summary>
    public Dictionary<string, string> Tokens { get; set; }

    public List<string> Optional { get; private set; }

    /// <summary>
    /// Entries keep the brackets and any "?" prefix, because Fill replaces these exact texts and
    /// reads the prefix to decide what an empty value turns into.
    /// </summary>
    public string[] TokensHeaderLeft { get; set; }

    public string[] TokensHeaderCenter { get; set; }

    public string[] TokensHeaderRight { get; set; }

    public string[] TokensFooterLeft { get; set; }

    public string[] TokensFooterCenter { get; set; }

    public string[] TokensFooterRight { get; set; }
  }
}
