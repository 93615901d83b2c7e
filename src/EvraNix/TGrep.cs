/*
 * Compiles a small pattern language into a table of 64 tokens and searches strings with it.
 * CompileRegExp turns the pattern text into tokens: literal strings, any-character, sets stored as
 * 256-entry membership tables, line anchors, and zero-or-more, one-or-more and optional forms. It
 * records a numeric error code in FError, and the RegExp and IgnoreCase properties reach it
 * through SetRegExp and SetIgnoreCase. MatchString tries the token list at SearchStartPos and,
 * unless the pattern starts with '^', at each later position, through the recursive MatchFrom.
 * MatchFrom writes each accepted token's start into its ValidFrom and the end of a full match into
 * FMatchEndPos, which MatchString and the properties read back; all positions are 1-based.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Borland.Delphi;

namespace EvraNix
{
	[TUnitName("EvraNix")]
	public partial class TGrep : System.ComponentModel.Component, System.IDisposable
	{
		/// <summary>
		/// Compiled pattern: 64 tokens allocated in the constructor, of which the first FLengRegExp
		/// are in use. A literal keeps its characters in Params 1..NumChars. A set has NumChars -1
		/// and a Params table indexed by character code, where 42 marks a member and 32 a
		/// non-member. On a repetition or optional token, NumChars 0 means one arbitrary character
		/// per copy.
		/// </summary>
		internal TGrepToken[] FregExp;
		/// <summary>
		/// FError is the last compile error code (0 for none, 1 to 9 as listed in SetRegExp) and
		/// FLengRegExp the number of tokens in use. FMatchStartPos and FMatchEndPos are the 1-based
		/// inclusive bounds of the last match, and FSrcStartPos is the 1-based position where
		/// MatchString starts searching.
		/// </summary>
		internal int FError, FLengRegExp, FMatchEndPos, FMatchStartPos, FSrcStartPos;
		/// <summary>
		/// FIgnoreCase lowercases the pattern at compile time and the input in MatchString;
		/// FStopOnError makes SetRegExp throw when compilation reports an error.
		/// </summary>
		internal bool FIgnoreCase, FStopOnError;
		/// <summary>
		/// Pattern text as last set, before lowercasing and before "\#" sequences are replaced;
		/// SetIgnoreCase recompiles from it.
		/// </summary>
		internal string FRegExpStr;
		/// <summary>
		/// Set once Dispose has run, so further Dispose calls do not reach base.Dispose again.
		/// </summary>
		internal bool Disposed_;

    /// <summary>
    /// Rebuilds the token table from regexp in two passes and returns FError. The first pass
    /// replaces "\#" sequences. The second is a character-by-character state machine in which
    /// grepphase records what the preceding characters left open: start, plain text, first set
    /// member, later set members, after a set, inside a group, or after a group. Each case appends
    /// to the current token, opens a new one, turns the current one into a repetition, or sets an
    /// error code that stops the loop.
    /// </summary>
    internal int CompileRegExp(string regexp)
    {
        int result = default;
        int i;
        int j;
        sbyte nextPhase = 0;
        string r2;
        char negated = (char)0;
        char ch = (char)0;
        char rangeEnd;
        char lastChar;
        char swapChar;
        TGrepPhase grepphase;
        // The error code is cleared first, so a successful compile reports 0 even after an earlier
        // failure. With IgnoreCase the pattern is lowercased here, to agree with the input that
        // MatchString lowercases.
        FError = 0;
        if (FIgnoreCase)
        {
            regexp = Borland.Vcl.Units.SysUtils.LowerCase(regexp);
        }
        i = 1;
        j = 1;
        do
        {
            // i is the 1-based position of the next "\#" at or after position j, or 0 when none is
            // left, which ends the loop.
            i = (regexp != null ? regexp.IndexOf("\\#", j - 1, StringComparison.Ordinal) : -1) + 1;
            if (i > 0)
            {
                // A "\#" preceded by another backslash stays as text, and the search resumes from
                // its '#'.
                if (i > 1 && regexp[i-1 - 1] == '\x5c')
                {
                    j = i + 1;
                }
                else
                {
                    // The two characters after "\#" are taken (fewer near the end of the text),
                    // the four-character sequence is removed, and the character ScanHex returns
                    // for them is inserted in its place. For example, in "a\#12b" the backslash is
                    // at position 2, r2 is "12", and the text becomes "a", that character, then
                    // "b".
                    r2 = regexp.Substring(i + 1, Math.Min(2, regexp.Length - i - 1));
                    regexp = regexp.Remove(i - 1, Math.Min(4, regexp.Length - i + 1));
                    j = 1;
                    // j is reset to 1 as the position from which ScanHex reads r2.
                    ch = (char)EvraNix.Units.EvraNix.ScanHex(r2, ref j);
                    regexp = regexp.Insert(i - 1, ch.ToString());
                    // After each replacement the search starts again from position 1.
                    j = 1;
                }
            }
        } while (!(i <= 0));
        // Parsing starts in phStart, where a leading '^' is allowed and a leading quantifier or
        // '$' is rejected with code 1.
        grepphase = TGrepPhase.phStart;
        nextPhase = (int)TGrepPhase.phStart;
        i = 1;
        FLengRegExp = 0;
        negated = (char)0;
        lastChar = 'A';
        j = 1;
        // NumChars and ValidFrom of all 64 tokens are reset so every token starts empty; each
        // token gets its Action when it is opened.
        do
        {
            FregExp[j-1].NumChars = 0;
            FregExp[j-1].ValidFrom = 0;
            ++j;
        } while (j != 65);
        // The loop ends at the end of the pattern, at the first nonzero error code, or as soon as
        // the phase becomes phEnd.
        while (!(i > (regexp?.Length ?? 0) || FError != 0 || grepphase == TGrepPhase.phEnd))
        {
            ch = regexp[i-1];
            switch (grepphase)
            {
                // phStart handles the first character; each accepted character here opens token 1.
                // A literal opens a one-character taNormal token that phNormal then extends.
                case TGrepPhase.phStart:
                    switch ((int)(ch))
                    {
                        case '^':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taBol;
                            break;
                        case '.':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taAnyByte;
                            break;
                        case '$':
                            FError = 1;
                            break;
                        // A set token starts with all 256 table entries at 32 (not a member), and
                        // members are later marked 42. MatchFrom and PrintTokenParams test
                        // NumChars -1 to treat the token as a set.
                        case '[':
                            nextPhase = (int)TGrepPhase.phFirstSet;
                            ++FLengRegExp;
                            j = 0;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taSet;
                            FregExp[FLengRegExp-1].NumChars = (-1);
                            do
                            {
                                FregExp[FLengRegExp-1].Params[j] = (char)(32);
                                ++j;
                            } while (j != 256);
                            break;
                        case ']':
                            FError = 6;
                            break;
                        case '*':
                        case '+':
                        case '?':
                            FError = 1;
                            break;
                        // A group opens an empty taNormal token, which phGroup fills with the
                        // group's characters as one literal string.
                        case '(':
                            nextPhase = (int)TGrepPhase.phGroup;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 0;
                            break;
                        case ')':
                            FError = 8;
                            break;
                        // A backslash takes the next character literally, whatever it is; i is
                        // moved onto that character so the loop's increment steps past it.
                        case '\x5c':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            ++i;
                            FregExp[FLengRegExp-1].Params[1] = regexp[i-1];
                            break;
                        case '-':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            FregExp[FLengRegExp-1].Params[1] = ch;
                            break;
                        default:
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            FregExp[FLengRegExp-1].Params[1] = ch;
                            break;

                    }
                    break;
                // phNormal follows a literal, '.' or '^'. Plain characters are appended to the
                // current taNormal token, so "abc" compiles to a single three-character literal.
                case TGrepPhase.phNormal:
                    switch ((int)(ch))
                    {
                        case '^':
                            FError = 2;
                            break;
                        case '.':
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taAnyByte;
                            break;
                        // '$' adds an end-of-line token and moves to phEnd, which stops the loop.
                        case '$':
                            nextPhase = (int)TGrepPhase.phEnd;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taEol;
                            break;
                        case '[':
                            nextPhase = (int)TGrepPhase.phFirstSet;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].NumChars = (-1);
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taSet;
                            j = 0;
                            do
                            {
                                FregExp[FLengRegExp-1].Params[j] = (char)(32);
                                ++j;
                            } while (j != 256);
                            break;
                        case ']':
                            FError = 6;
                            break;
                        // In phNormal a quantifier applies only to the last character. A
                        // one-character literal is converted in place, while a longer one gives up
                        // its last character to a new token. For example, "abc*" has NumChars 3,
                        // which drops to 2, and the new taMult0 token gets Params[1] = Params[3] =
                        // 'c', leaving "ab" followed by "c*".
                        case '*':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                if (FregExp[FLengRegExp-1].NumChars == 1)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                }
                                else
                                {
                                    --FregExp[FLengRegExp-1].NumChars;
                                    ++FLengRegExp;
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                    FregExp[FLengRegExp-1].NumChars = 1;
                                    FregExp[FLengRegExp-1].Params[1] = FregExp[FLengRegExp-1-1].Params[FregExp[FLengRegExp-1-1].NumChars + 1];
                                }
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    // After '.', the any-character token becomes a repetition with
                                    // NumChars 0.
                                    if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taAnyByte)
                                    {
                                        FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                        FregExp[FLengRegExp-1].NumChars = 0;
                                    }
                                    else
                                    {
                                        // Any other previous token, such as '^' or one that
                                        // already carries a quantifier, cannot take a quantifier,
                                        // so code 9 is set.
                                        FError = 9;
                                    }
                                }
                            }
                            break;
                        // '?' and '+' follow the same rules as '*', producing taOpti and taMult1.
                        case '?':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                if (FregExp[FLengRegExp-1].NumChars == 1)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                }
                                else
                                {
                                    --FregExp[FLengRegExp-1].NumChars;
                                    ++FLengRegExp;
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                    FregExp[FLengRegExp-1].NumChars = 1;
                                    FregExp[FLengRegExp-1].Params[1] = FregExp[FLengRegExp-1-1].Params[FregExp[FLengRegExp-1-1].NumChars + 1];
                                }
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taAnyByte)
                                    {
                                        FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                        FregExp[FLengRegExp-1].NumChars = 0;
                                    }
                                    else
                                    {
                                        FError = 9;
                                    }
                                }
                            }
                            break;
                        case '+':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                if (FregExp[FLengRegExp-1].NumChars == 1)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                }
                                else
                                {
                                    --FregExp[FLengRegExp-1].NumChars;
                                    ++FLengRegExp;
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                    FregExp[FLengRegExp-1].NumChars = 1;
                                    FregExp[FLengRegExp-1].Params[1] = FregExp[FLengRegExp-1-1].Params[FregExp[FLengRegExp-1-1].NumChars + 1];
                                }
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taAnyByte)
                                    {
                                        FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                        FregExp[FLengRegExp-1].NumChars = 0;
                                    }
                                    else
                                    {
                                        FError = 9;
                                    }
                                }
                            }
                            break;
                        // A group always opens a new token, so "ab(cd)" gives two literal tokens,
                        // "ab" and "cd".
                        case '(':
                            nextPhase = (int)TGrepPhase.phGroup;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].NumChars = 0;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            break;
                        case ')':
                            FError = 8;
                            break;
                        // An escaped character joins the current literal if there is one and
                        // otherwise opens a new literal; i moves onto the escaped character.
                        case '\x5c':
                            if (FregExp[FLengRegExp-1].Action != TGrepTokenAct.taNormal)
                            {
                                ++FLengRegExp;
                                FregExp[FLengRegExp-1].NumChars = 0;
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            }
                            ++FregExp[FLengRegExp-1].NumChars;
                            ++i;
                            FregExp[FLengRegExp-1].Params[FregExp[FLengRegExp-1].NumChars] = regexp[i-1];
                            // lastChar records the last literal character. Only the set phases read
                            // it, as the left end of a range.
                            lastChar = regexp[i-1];
                            break;
                        // If the current token is not a literal, for example after '.', a new
                        // literal is opened before the character is appended.
                        default:
                            if (FregExp[FLengRegExp-1].Action != TGrepTokenAct.taNormal)
                            {
                                ++FLengRegExp;
                                FregExp[FLengRegExp-1].NumChars = 0;
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            }
                            ++FregExp[FLengRegExp-1].NumChars;
                            FregExp[FLengRegExp-1].Params[FregExp[FLengRegExp-1].NumChars] = regexp[i-1];
                            break;

                    }
                    break;
                // phFirstSet handles the first character after '[' and always moves on to phSet.
                // ']' here means an empty set (code 4), and '-' has no left end yet (code 7).
                case TGrepPhase.phFirstSet:
                    nextPhase = (int)TGrepPhase.phSet;
                    switch ((int)(ch))
                    {
                        case ']':
                            FError = 4;
                            break;
                        case '\x5c':
                            ++i;
                            FregExp[FLengRegExp-1].Params[regexp[i-1]] = (char)42;
                            lastChar = regexp[i-1];
                            break;
                        case '-':
                            FError = 7;
                            break;
                        // A leading '^' only records negation; the table is flipped when ']'
                        // closes the set.
                        case '^':
                            negated = (char)1;
                            break;
                        default:
                            FregExp[FLengRegExp-1].Params[ch] = (char)42;
                            lastChar = ch;
                            break;

                    }
                    break;
                case TGrepPhase.phSet:
                    switch ((int)(ch))
                    {
                        case ']':
                            nextPhase = (int)TGrepPhase.phAfterSet;
                            // For a negated set, all 256 entries are flipped. For example, "[^a]"
                            // ends with every code marked except 'a'. negated is cleared
                            // afterwards, so the flag never carries into the next set.
                            if (negated != (char)0)
                            {
                                j = 0;
                                do
                                {
                                    if (FregExp[FLengRegExp-1].Params[j] != (char)42)
                                    {
                                        FregExp[FLengRegExp-1].Params[j] = (char)(42);
                                    }
                                    else
                                    {
                                        FregExp[FLengRegExp-1].Params[j] = (char)(32);
                                    }
                                    ++j;
                                } while (j != 256);
                            }
                            negated = (char)0;
                            break;
                        case '\x5c':
                            ++i;
                            FregExp[FLengRegExp-1].Params[regexp[i-1]] = (char)42;
                            lastChar = regexp[i-1];
                            break;
                        // Range: the character after "-" is the right end, and lastChar (the last
                        // member added) is the left end. Ends given in reverse order are swapped,
                        // so "[z-a]" marks the same codes as "[a-z]".
                        case '-':
                            ++i;
                            rangeEnd = regexp[i-1];
                            if ((uint)rangeEnd < (uint)lastChar)
                            {
                                swapChar = lastChar;
                                lastChar = rangeEnd;
                                rangeEnd = swapChar;
                            }
                            // Both ends are included. For example, "a-c" marks three entries,
                            // codes 97 to 99. The range does not update lastChar, so in "a-c-e" the
                            // second "-" again starts from 'a'.
                            for (j = lastChar; j <= rangeEnd; j++)
                            {
                                FregExp[FLengRegExp-1].Params[j] = (char)42;
                            }
                            break;
                        case '^':
                            FError = 5;
                            break;
                        default:
                            FregExp[FLengRegExp-1].Params[ch] = (char)42;
                            lastChar = ch;
                            break;

                    }
                    break;
                // In phAfterSet the token just closed is a set, so a following quantifier applies
                // to the whole set; any other character opens a new token.
                case TGrepPhase.phAfterSet:
                    switch ((int)(ch))
                    {
                        case '^':
                            FError = 2;
                            break;
                        case '.':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taAnyByte;
                            break;
                        case '$':
                            nextPhase = (int)TGrepPhase.phEnd;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taEol;
                            break;
                        case '[':
                            nextPhase = (int)TGrepPhase.phFirstSet;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taSet;
                            FregExp[FLengRegExp-1].NumChars = (-1);
                            j = 0;
                            do
                            {
                                FregExp[FLengRegExp-1].Params[j] = (char)(32);
                                ++j;
                            } while (j != 256);
                            break;
                        case ']':
                            FError = 6;
                            break;
                        // Here a literal token's NumChars is kept whole rather than split as in
                        // phNormal, and a set becomes a repetition that keeps its membership
                        // table.
                        case '*':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        case '?':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        case '+':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        case '(':
                            nextPhase = (int)TGrepPhase.phGroup;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 0;
                            break;
                        case ')':
                            FError = 8;
                            break;
                        case '\x5c':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            ++i;
                            FregExp[FLengRegExp-1].Params[1] = regexp[i-1];
                            lastChar = regexp[i-1];
                            break;
                        // A '-' directly after a set is rejected with code 7, whereas after a
                        // group it is a literal.
                        case '-':
                            FError = 7;
                            break;
                        default:
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            FregExp[FLengRegExp-1].Params[1] = ch;
                            lastChar = ch;
                            break;

                    }
                    break;
                // phGroup covers the text inside parentheses. Every character up to ')' is
                // appended to the group's literal token, including '$', '(', '*', '+', '-', '.',
                // '?', '[' and ']', so a group holds only plain text; '^' alone is rejected.
                case TGrepPhase.phGroup:
                    switch ((int)(ch))
                    {
                        case '^':
                            FError = 2;
                            break;
                        case '$':
                        case '(':
                        case '*':
                        case '+':
                        case '-':
                        case '.':
                        case '?':
                        case '[':
                        case ']':
                            ++FregExp[FLengRegExp-1].NumChars;
                            FregExp[FLengRegExp-1].Params[FregExp[FLengRegExp-1].NumChars] = ch;
                            break;
                        // ')' closes the group without changing the token; phAfterGrp then applies
                        // any quantifier to it.
                        case ')':
                            nextPhase = (int)TGrepPhase.phAfterGrp;
                            break;
                        case '\x5c':
                            ++FregExp[FLengRegExp-1].NumChars;
                            ++i;
                            FregExp[FLengRegExp-1].Params[FregExp[FLengRegExp-1].NumChars] = regexp[i-1];
                            break;
                        default:
                            ++FregExp[FLengRegExp-1].NumChars;
                            FregExp[FLengRegExp-1].Params[FregExp[FLengRegExp-1].NumChars] = ch;
                            break;

                    }
                    break;
                // In phAfterGrp a quantifier applies to the whole group string, not its last
                // character. For example, "(ab)*" yields one taMult0 token with NumChars 2 and
                // Params "ab", which MatchRepeatedString repeats as a unit.
                case TGrepPhase.phAfterGrp:
                    switch ((int)(ch))
                    {
                        case '^':
                            FError = 2;
                            break;
                        case '.':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taAnyByte;
                            break;
                        case '$':
                            nextPhase = (int)TGrepPhase.phEnd;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taEol;
                            break;
                        case '[':
                            nextPhase = (int)TGrepPhase.phFirstSet;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taSet;
                            FregExp[FLengRegExp-1].NumChars = (-1);
                            j = 0;
                            do
                            {
                                FregExp[FLengRegExp-1].Params[j] = (char)(32);
                                ++j;
                            } while (j != 256);
                            break;
                        case ']':
                            FError = 6;
                            break;
                        case '*':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult0;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        case '?':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taOpti;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        case '+':
                            if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taNormal)
                            {
                                FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                            }
                            else
                            {
                                if (FregExp[FLengRegExp-1].Action == TGrepTokenAct.taSet)
                                {
                                    FregExp[FLengRegExp-1].Action = TGrepTokenAct.taMult1;
                                    FregExp[FLengRegExp-1].NumChars = (-1);
                                }
                                else
                                {
                                    FError = 9;
                                }
                            }
                            break;
                        // '(' reopens phGroup without opening a new token, so the next group's
                        // text is appended to the current token. For example, "(ab)(cd)" compiles
                        // to a single literal "abcd".
                        case '(':
                            nextPhase = (int)TGrepPhase.phGroup;
                            break;
                        case ')':
                            FError = 8;
                            break;
                        case '\x5c':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            ++i;
                            FregExp[FLengRegExp-1].Params[1] = regexp[i-1];
                            break;
                        // After a group, '-' starts a new one-character literal.
                        case '-':
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            FregExp[FLengRegExp-1].Params[1] = ch;
                            break;
                        default:
                            nextPhase = (int)TGrepPhase.phNormal;
                            ++FLengRegExp;
                            FregExp[FLengRegExp-1].Action = TGrepTokenAct.taNormal;
                            FregExp[FLengRegExp-1].NumChars = 1;
                            FregExp[FLengRegExp-1].Params[1] = ch;
                            break;

                    }
                    break;
                case TGrepPhase.phEnd:
                    FError = 3;
                    break;

            }
            // The phase changes only after the character is fully handled. Cases that leave
            // nextPhase alone keep the current phase.
            grepphase = (TGrepPhase)nextPhase;
            ++i;
        }
        // The returned code stays in FError for LastError and PrintRegExp.
        result = FError;
        return result;
    }

    /// <summary>
    /// Stores and compiles a new pattern. The text is stored before compiling, so RegExp returns it
    /// even when compiling reports an error. With StopOnError off, the error is only left in
    /// LastError, and FLengRegExp stays at the count reached when parsing stopped.
    /// </summary>
    internal void SetRegExp(string regexp)
    {
        string erRes = default;
        int erNum;
        FRegExpStr = regexp;
        erNum = CompileRegExp(FRegExpStr);
        if (FStopOnError && erNum > 0)
        {
            // Each code maps to the same text that PrintRegExp writes.
            switch (erNum)
            {
                case 1:
                    erRes = "reg.exp. must not start with $, *, ?, or +";
                    break;
                case 2:
                    erRes = "circumflex not allowed here";
                    break;
                case 3:
                    erRes = "no character allowed after end of line";
                    break;
                case 4:
                    erRes = "empty set";
                    break;
                case 5:
                    erRes = "circumflex has to be quoted in set";
                    break;
                case 6:
                    erRes = "mismatch of set brackets";
                    break;
                case 7:
                    erRes = "minus not allowed here";
                    break;
                case 8:
                    erRes = "mismatch of group brackets";
                    break;
                case 9:
                    erRes = "*, ?, + have to be applied to groups or sets only";
                    break;
                case 0:
                    break;

            }
            erRes = "error in regular expression - " + erRes;
            // The exception message gives the component's Name, followed by the error text.
            throw new EEvraNixError("Component \x22" + Borland.Vcl.TComponentHelper.GetName(this) + "\x22: " + erRes);
        }
    }

    /// <summary>
    /// Changes case sensitivity and recompiles the stored pattern, so its lowercasing follows the
    /// new flag. The result of CompileRegExp is not checked, so no exception is raised even with
    /// StopOnError; the code is only available through LastError.
    /// </summary>
    internal void SetIgnoreCase(bool ic)
    {
        FIgnoreCase = ic;
        CompileRegExp(FRegExpStr);
    }

    /// <summary>
    /// Returns token regix (1-based), with the index clamped into 1..FLengRegExp. For example, with
    /// 5 tokens, regix 0 gives token 1 and regix 9 gives token 5; with no tokens the clamp ends at
    /// 1 and token 1 is returned.
    /// </summary>
    internal TGrepToken GetRegExpToken(int regix)
    {
        TGrepToken result = default;
    
        result.__Initialize__();
        if (regix > FLengRegExp)
        {
            regix = FLengRegExp;
        }
        if (regix < 1)
        {
            regix = 1;
        }
        result = FregExp[regix-1];
        result.CloneParams();
        return result;
    }

        /// <summary>
        /// Registers the component with its owner and allocates and initializes the 64-token table
        /// that CompileRegExp fills. No pattern is compiled yet, so FLengRegExp starts at 0.
        /// </summary>
        public TGrep(System.ComponentModel.Component AOwner)
        {
            FregExp = new TGrepToken[64];
            for (int k = 0; k < FregExp.Length; k++)
            {
                FregExp[k].__Initialize__();
            }
            Borland.Vcl.TComponentHelper.Create(this, AOwner);
            FIgnoreCase = false;
            FStopOnError = true;
            FMatchEndPos = 0;
            FMatchStartPos = 0;
            // Defaults: case-sensitive matching, compile errors throw, and searches begin at
            // position 1, the first character.
            FSrcStartPos = 1;
        }
    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            base.Dispose();
            Disposed_ = true;
        }
    }

    /// <summary>
    /// Writes a readable dump of the compiled tokens, one line per token, followed by a line for
    /// the current error code. The file at the path MapFileName gives for FName is created or
    /// overwritten (append is false) and written in the system default encoding.
    /// </summary>
    public void PrintRegExp(string FName)
    {
        int i;
        int j;

        using (StreamWriter TextFi = new StreamWriter(Borland.Vcl.Units.SysUtils.MapFileName(FName), false, Encoding.Default))
        {
            for (i = 1; i <= FLengRegExp; i++)
            {
                switch (FregExp[i-1].Action)
                {
                    case TGrepTokenAct.taNormal:
                        TextFi.Write(" taNormal: ");
                        for (j = 1; j <= FregExp[i-1].NumChars; j++)
                        {
                            TextFi.Write(FregExp[i-1].Params[j]);
                        }
                        TextFi.WriteLine();
                        break;
                    case TGrepTokenAct.taAnyByte:
                        TextFi.WriteLine("taAnyByte: ");
                        break;
                    case TGrepTokenAct.taEol:
                        TextFi.WriteLine("    taEol: ");
                        break;
                    case TGrepTokenAct.taBol:
                        TextFi.WriteLine("    taBol: ");
                        break;
                    case TGrepTokenAct.taSet:
                        TextFi.Write("    taSet: ");
                        // A set prints its members in code order, meaning the characters whose
                        // table entry is 42.
                        for (j = 0; j < 256; j++)
                        {
                            if (FregExp[i-1].Params[j] == (char)42)
                            {
                                TextFi.Write((char)j);
                            }
                        }
                        TextFi.WriteLine();
                        break;
                    // Repetition and optional tokens share PrintTokenParams, which tells the set,
                    // any-character and string forms apart by NumChars; it takes a 0-based index.
                    case TGrepTokenAct.taMult0:
                        TextFi.Write("  taMult0: ");
                        PrintTokenParams(TextFi, i - 1);
                        TextFi.WriteLine();
                        break;
                    case TGrepTokenAct.taMult1:
                        TextFi.Write("  taMult1: ");
                        PrintTokenParams(TextFi, i - 1);
                        TextFi.WriteLine();
                        break;
                    case TGrepTokenAct.taOpti:
                        TextFi.Write("   taOpti: ");
                        PrintTokenParams(TextFi, i - 1);
                        TextFi.WriteLine();
                        break;

                }
            }
            // These texts are the same messages SetRegExp throws.
            switch (FError)
            {
                case 0:
                    TextFi.WriteLine("no errors");
                    break;
                case 1:
                    TextFi.WriteLine("reg.exp. must not start with $, *, ?, or +");
                    break;
                case 2:
                    TextFi.WriteLine("circumflex not allowed here");
                    break;
                case 3:
                    TextFi.WriteLine("no character allowed after end of line");
                    break;
                case 4:
                    TextFi.WriteLine("empty set");
                    break;
                case 5:
                    TextFi.WriteLine("circumflex has to be quoted in set");
                    break;
                case 6:
                    TextFi.WriteLine("mismatch of set brackets");
                    break;
                case 7:
                    TextFi.WriteLine("minus not allowed here");
                    break;
                case 8:
                    TextFi.WriteLine("mismatch of group brackets");
                    break;
                case 9:
                    TextFi.WriteLine("*, ?, + have to be applied to groups or sets only");
                    break;

            }
        }
    }

    /// <summary>
    /// Writes the operand of the repetition or optional token at 0-based TokenIx. A negative
    /// NumChars prints the set members, zero prints "(anychar)", and a positive count prints the
    /// literal characters 1..NumChars.
    /// </summary>
    private void PrintTokenParams(StreamWriter TextFi, int TokenIx)
    {
        int j;

        if (FregExp[TokenIx].NumChars < 0)
        {
            TextFi.Write("(set) ");
            for (j = 0; j < 256; j++)
            {
                if (FregExp[TokenIx].Params[j] == (char)42)
                {
                    TextFi.Write((char)j);
                }
            }
        }
        else if (FregExp[TokenIx].NumChars == 0)
        {
            TextFi.Write("(anychar) ");
        }
        else
        {
            TextFi.Write("(string) ");
            for (j = 1; j <= FregExp[TokenIx].NumChars; j++)
            {
                TextFi.Write(FregExp[TokenIx].Params[j]);
            }
        }
    }

    /// <summary>
    /// Searches Instring for the compiled pattern from SearchStartPos and returns true on a match.
    /// It sets MatchPos and MatchStartPos to the match start and leaves FMatchEndPos on its last
    /// character, all 1-based.
    /// </summary>
    public bool MatchString(string Instring, ref int MatchPos)
    {
        bool result = default;
        string text;
        bool match;
        int poi;
    
        text = Instring;
        // A pattern that is only ".*" matches the whole input without calling MatchFrom, giving
        // start 1 and an end equal to the length.
        if (FLengRegExp == 1 && FregExp[1-1].Action == TGrepTokenAct.taMult0 && FregExp[1-1].NumChars == 0)
        {
            // It fails only when SearchStartPos lies beyond a non-empty input. For example, with
            // "abc" and SearchStartPos 5, 5 > 3 and the length is not 0, so there is no match; an
            // empty input always matches, with end 0.
            if (FSrcStartPos > (text?.Length ?? 0) && (text?.Length ?? 0) != 0)
            {
                match = false;
            }
            else
            {
                match = true;
                FMatchEndPos = text?.Length ?? 0;
                FMatchStartPos = 1;
                MatchPos = 1;
                FregExp[1-1].ValidFrom = 1;
            }
        }
        else
        {
            // The input is lowercased only on this path, to agree with the lowercased pattern.
            if (FIgnoreCase)
            {
                text = Borland.Vcl.Units.SysUtils.LowerCase(text);
            }
            poi = FSrcStartPos;
            match = MatchFrom(text, poi, 1);
            // If the first try fails and the pattern is not anchored with '^', poi advances one
            // position at a time up to the input length. For example, with length 3 and
            // SearchStartPos 1, positions 2 and 3 are tried after 1. The do-while always tries at
            // least one further position.
            if (!(match) & FregExp[1-1].Action != TGrepTokenAct.taBol)
            {
                do
                {
                    ++poi;
                    match = MatchFrom(text, poi, 1);
                    if (match)
                    {
                        break;
                    }
                }
                while (poi < (text?.Length ?? 0));
            }
            // The start comes from token 1's ValidFrom, which MatchFrom writes each time it
            // accepts that token; it is assigned whether or not match is true.
            MatchPos = FregExp[1-1].ValidFrom;
            FMatchStartPos = FregExp[1-1].ValidFrom;
        }
        result = match;
        return result;
    }

    /// <summary>
    /// True when Pos (1-based) lies inside Instring and the character there has table entry 42 in
    /// the set token at 0-based TokenIx.
    /// </summary>
    private bool InSet(string Instring, int Pos, int TokenIx)
    {
        return Pos >= 1 && Pos <= (Instring?.Length ?? 0) && FregExp[TokenIx].Params[Instring[Pos - 1]] == (char)42;
    }

    /// <summary>
    /// True when the literal of token TokenIx occurs in Instring at 1-based Pos. The comparison
    /// stops at the first differing character or at the end of the input. For example, token "ab"
    /// at Pos 2 of "xaby" compares 'a' and then 'b' and returns true.
    /// </summary>
    private bool TokenStringAt(string Instring, int Pos, int TokenIx)
    {
        int len = Instring?.Length ?? 0;
        bool same = true;
        int r = 1;
        int g = Pos;

        do
        {
            if (g > len || Instring[g - 1] != FregExp[TokenIx].Params[r])
            {
                same = false;
            }
            r++;
            g++;
        } while (r <= FregExp[TokenIx].NumChars && same);
        return same;
    }

    /// <summary>
    /// Repeats a literal string token lazily. At each step it first tries the rest of the pattern,
    /// from token RegPoi, at StartPos. Only if that fails and the next NumChars characters equal
    /// the literal does it consume one more copy. For example, "(ab)*c" on "ababc" from 1: "c"
    /// fails at 1 and at 3, "ab" is consumed twice, and "c" matches at 5.
    /// </summary>
    private bool MatchRepeatedString(string Instring, int StartPos, int RegPoi, int TokenIx)
    {
        int len = Instring?.Length ?? 0;
        bool found;
        bool same = true;
        int r;
        int g;

        do
        {
            r = 1;
            g = StartPos;
            do
            {
                found = MatchFrom(Instring, StartPos, RegPoi);
                if (g > len || Instring[g - 1] != FregExp[TokenIx].Params[r])
                {
                    same = false;
                }
                r++;
                g++;
            } while (r <= FregExp[TokenIx].NumChars && same && !found);
            // Only a full copy of the literal moves StartPos on; a partial copy ends the outer
            // loop and the result is false unless the rest already matched.
            if (same)
            {
                StartPos += FregExp[TokenIx].NumChars;
            }
        } while (same && !found);
        return found;
    }

    /// <summary>
    /// Recursive backtracking matcher that tries token RegPoi (1-based) at 1-based StartPos and, if
    /// it fits, the tokens after it. The first switch only checks whether the token can begin here,
    /// after which its start is saved in ValidFrom. For the last token the end of the match goes
    /// into FMatchEndPos; otherwise each action picks where the next token is tried and recurses.
    /// </summary>
    private bool MatchFrom(string Instring, int StartPos, int RegPoi)
    {
        bool found = true;
        bool same;
        int len = Instring?.Length ?? 0;
        // cur is the 0-based index into FregExp of the token being tried.
        int cur = RegPoi - 1;
        int g;

        switch (FregExp[cur].Action)
        {
            case TGrepTokenAct.taEol:
                // '$' fits only past the last character, and only as the final token.
                if (StartPos <= len || RegPoi != FLengRegExp)
                {
                    found = false;
                }
                break;
            case TGrepTokenAct.taBol:
                // '^' fits only at position 1, so an anchored pattern fails when the search starts
                // later.
                if (StartPos != 1)
                {
                    found = false;
                }
                break;
            case TGrepTokenAct.taMult0:
                // A zero-or-more token matches here even past the end of the input (zero copies);
                // how many it takes is worked out below.
                break;
            case TGrepTokenAct.taAnyByte:
                // "." needs a character here, so it fails past the end of the input.
                found = StartPos <= len;
                break;
            // At least one copy must be present. A set or literal is checked once here, while with
            // NumChars 0 any character will do, so found stays true.
            case TGrepTokenAct.taMult1:
                if (StartPos > len)
                {
                    found = false;
                }
                else if (FregExp[cur].NumChars < 0)
                {
                    found = InSet(Instring, StartPos, cur);
                }
                else if (FregExp[cur].NumChars > 0)
                {
                    found = TokenStringAt(Instring, StartPos, cur);
                }
                break;
            case TGrepTokenAct.taNormal:
                // A literal must fit in the remaining input and every character must equal Params
                // 1..NumChars; Instring[StartPos + g - 2] is character g of the candidate in
                // 0-based string indexing.
                if (StartPos + FregExp[cur].NumChars - 1 > len)
                {
                    found = false;
                }
                else
                {
                    for (g = 1; g <= FregExp[cur].NumChars; g++)
                    {
                        if (Instring[StartPos + g - 2] != FregExp[cur].Params[g])
                        {
                            found = false;
                        }
                    }
                }
                break;
            case TGrepTokenAct.taSet:
                found = InSet(Instring, StartPos, cur);
                break;
        }

        if (!found)
        {
            return false;
        }

        // ValidFrom is written on every acceptance, including tries that fail later on;
        // MatchString reads token 1's value.
        FregExp[cur].ValidFrom = StartPos;
        RegPoi++;
        // At the last token the match ends here. Unlike repetitions in the middle of a pattern,
        // which try the fewest copies first, a final repetition takes as many copies as it can.
        if (RegPoi > FLengRegExp)
        {
            switch (FregExp[cur].Action)
            {
                case TGrepTokenAct.taAnyByte:
                    FMatchEndPos = StartPos;
                    break;
                case TGrepTokenAct.taEol:
                    FMatchEndPos = len;
                    break;
                case TGrepTokenAct.taBol:
                    FMatchEndPos = 1;
                    break;
                case TGrepTokenAct.taMult0:
                    // A final ".*" runs to the end of the input.
                    if (FregExp[cur].NumChars == 0)
                    {
                        FMatchEndPos = len;
                    }
                    else if (FregExp[cur].NumChars < 0)
                    {
                        // A final set repetition scans forward while characters are members. For
                        // example, "[a-c]*" at 1 in "abx" stops at 'x' in position 3, so the match
                        // ends at 2; with no member at StartPos the end is StartPos - 1, an empty
                        // match.
                        StartPos--;
                        do
                        {
                            StartPos++;
                            same = InSet(Instring, StartPos, cur);
                        } while (StartPos < len && same);
                        // A set that runs to the end of the input ends the match on its last char.
                        FMatchEndPos = same && StartPos <= len ? StartPos : StartPos - 1;
                    }
                    else
                    {
                        // A final repeated literal consumes whole copies while they match; the end
                        // is the last character of the last copy, or StartPos - 1 when there is
                        // none.
                        while (TokenStringAt(Instring, StartPos, cur))
                        {
                            StartPos += FregExp[cur].NumChars;
                        }
                        FMatchEndPos = StartPos - 1;
                    }
                    break;
                case TGrepTokenAct.taMult1:
                    if (FregExp[cur].NumChars == 0)
                    {
                        FMatchEndPos = len;
                    }
                    else if (FregExp[cur].NumChars < 0)
                    {
                        // The first character was already checked, so the scan starts at the next
                        // one, and passing the end counts as same so the loop stops. For example,
                        // "[a]+" on "aax" from 1 finds a member at 2 and 'x' at 3, so the match
                        // ends at 2.
                        do
                        {
                            StartPos++;
                            same = StartPos > len || InSet(Instring, StartPos, cur);
                        } while (StartPos < len && same);
                        // A set that runs to the end of the input ends the match on its last char.
                        FMatchEndPos = same && StartPos <= len ? StartPos : StartPos - 1;
                    }
                    else
                    {
                        // The first copy was checked above, so StartPos skips it before further
                        // copies are counted.
                        StartPos += FregExp[cur].NumChars;
                        while (TokenStringAt(Instring, StartPos, cur))
                        {
                            StartPos += FregExp[cur].NumChars;
                        }
                        FMatchEndPos = StartPos - 1;
                    }
                    break;
                case TGrepTokenAct.taOpti:
                    // A final ".?" ends on StartPos, or on the last character when StartPos is
                    // past the end. For example, "a.?" on "a" reaches the optional token at 2,
                    // which is past length 1, so the match ends at 1.
                    if (FregExp[cur].NumChars == 0)
                    {
                        if (StartPos > len)
                        {
                            StartPos = len;
                        }
                        FMatchEndPos = StartPos;
                    }
                    else if (FregExp[cur].NumChars < 0)
                    {
                        // A final optional set or literal includes one copy only if it is present
                        // here; otherwise the match ends just before StartPos.
                        if (StartPos <= len && InSet(Instring, StartPos, cur))
                        {
                            StartPos++;
                        }
                        FMatchEndPos = StartPos - 1;
                    }
                    else
                    {
                        if (StartPos <= len - FregExp[cur].NumChars + 1 && TokenStringAt(Instring, StartPos, cur))
                        {
                            StartPos += FregExp[cur].NumChars;
                        }
                        FMatchEndPos = StartPos - 1;
                    }
                    break;
                case TGrepTokenAct.taNormal:
                    // A literal ends NumChars - 1 after its start; a single set character ends
                    // where it starts.
                    FMatchEndPos = StartPos + FregExp[cur].NumChars - 1;
                    break;
                case TGrepTokenAct.taSet:
                    FMatchEndPos = StartPos;
                    break;
            }
            return true;
        }

        // For any token but the last, each action chooses where the next token is tried.
        // Repetitions try the shortest choice first, so the earliest position at which the rest of
        // the pattern matches wins.
        switch (FregExp[cur].Action)
        {
            case TGrepTokenAct.taAnyByte:
                found = MatchFrom(Instring, StartPos + 1, RegPoi);
                break;
            case TGrepTokenAct.taBol:
                found = MatchFrom(Instring, 1, RegPoi);
                break;
            case TGrepTokenAct.taMult0:
                // A ".*" before other tokens tries the rest at StartPos, then one position further
                // each time, up to one past the end of the input.
                if (FregExp[cur].NumChars == 0)
                {
                    StartPos--;
                    do
                    {
                        StartPos++;
                        found = MatchFrom(Instring, StartPos, RegPoi);
                    } while (!found && StartPos <= len);
                }
                else if (FregExp[cur].NumChars < 0)
                {
                    // A set repetition tries the rest at StartPos and moves on only while the
                    // character there is a member. For example, "[0-9]*x" on "12x" from 1 tries
                    // "x" at 1 and at 2, stepping over a digit each time, and matches at 3.
                    StartPos--;
                    do
                    {
                        StartPos++;
                        found = MatchFrom(Instring, StartPos, RegPoi);
                        same = InSet(Instring, StartPos, cur);
                    } while (StartPos <= len && same && !found);
                }
                else
                {
                    // A repeated literal goes to MatchRepeatedString, which tries zero copies
                    // first.
                    found = MatchRepeatedString(Instring, StartPos, RegPoi, cur);
                }
                break;
            case TGrepTokenAct.taMult1:
                // One copy is required, so for ".+" the rest is first tried at StartPos + 1. For a
                // set it is tried one position after the checked member and continues while the
                // character at the new position is a member.
                if (FregExp[cur].NumChars == 0)
                {
                    do
                    {
                        StartPos++;
                        found = MatchFrom(Instring, StartPos, RegPoi);
                    } while (!found && StartPos <= len);
                }
                else if (FregExp[cur].NumChars < 0)
                {
                    do
                    {
                        StartPos++;
                        found = MatchFrom(Instring, StartPos, RegPoi);
                        same = InSet(Instring, StartPos, cur);
                    } while (StartPos <= len && same && !found);
                }
                else
                {
                    // For a literal, the checked first copy is skipped before MatchRepeatedString
                    // looks for more.
                    found = MatchRepeatedString(Instring, StartPos + FregExp[cur].NumChars, RegPoi, cur);
                }
                break;
            case TGrepTokenAct.taOpti:
                // Zero copies are tried first, and one copy only if the rest does not match
                // without it.
                found = MatchFrom(Instring, StartPos, RegPoi);
                if (!found)
                {
                    if (FregExp[cur].NumChars == 0)
                    {
                        if (StartPos <= len)
                        {
                            found = MatchFrom(Instring, StartPos + 1, RegPoi);
                        }
                    }
                    else if (FregExp[cur].NumChars < 0)
                    {
                        if (StartPos <= len && InSet(Instring, StartPos, cur))
                        {
                            found = MatchFrom(Instring, StartPos + 1, RegPoi);
                        }
                    }
                    else if (StartPos <= len - FregExp[cur].NumChars + 1 && TokenStringAt(Instring, StartPos, cur))
                    {
                        found = MatchFrom(Instring, StartPos + FregExp[cur].NumChars, RegPoi);
                    }
                }
                break;
            case TGrepTokenAct.taNormal:
                // The next token is tried right after the literal.
                if (StartPos + FregExp[cur].NumChars - 1 > len)
                {
                    found = false;
                }
                else
                {
                    found = MatchFrom(Instring, StartPos + FregExp[cur].NumChars, RegPoi);
                }
                break;
            case TGrepTokenAct.taSet:
                found = MatchFrom(Instring, StartPos + 1, RegPoi);
                break;
        }
        return found;
    }

        /// <summary>
        /// Read access to compiled tokens by 1-based index, exposed under the name RegExpToken and
        /// hidden from the designer. It goes through GetRegExpToken, so out-of-range indexes are
        /// clamped.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("RegExpToken")]
        [System.ComponentModel.Browsable(false)]
        public TGrepToken this[int regix]
        {
            get
            {
    TGrepToken Result = default(TGrepToken);
    Result.__Initialize__();

        Result = GetRegExpToken(regix);
                Result.CloneParams();
          return Result;

            }

        }
        /// <summary>
        /// 1-based position of the last character of the latest match. It is written only when a
        /// match is completed, so a failed search leaves the previous value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int MatchEndPos
        {
            get
            {
    var Result = FMatchEndPos;

        return Result;


            }

        }

        /// <summary>
        /// 1-based start of the latest search result, taken from token 1's ValidFrom.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int MatchStartPos
        {
            get
            {
    var Result = FMatchStartPos;

        return Result;


            }

        }
        /// <summary>
        /// Number of tokens the last compile produced.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int NrOfRegExpTokens
        {
            get
            {
    var Result = FLengRegExp;

        return Result;


            }

        }
        /// <summary>
        /// Error code of the last compile, 0 for none; SetRegExp lists the texts for codes 1 to 9.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LastError
        {
            get
            {
    var Result = FError;

        return Result;


            }

        }
        /// <summary>
        /// Setting this recompiles the current pattern without raising compile errors.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IgnoreCase
        {
            get
            {
    var Result = FIgnoreCase;

        return Result;


            }

            set
            {

        SetIgnoreCase(value);


            }

        }

        /// <summary>
        /// Setting this compiles the pattern at once and, with StopOnError, throws EEvraNixError
        /// when compilation reports an error.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string RegExp
        {
            get
            {
    var Result = FRegExpStr;

        return Result;


            }

            set
            {

        SetRegExp(value);


            }

        }

        /// <summary>
        /// 1-based position where MatchString begins. It is stored without checks and MatchString
        /// does not move it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int SearchStartPos
        {
            get
            {
    var Result = FSrcStartPos;

        return Result;


            }

            set
            {

        FSrcStartPos = value;

            }

        }

        /// <summary>
        /// Only SetRegExp reads this, so changing it does not raise an error for the pattern
        /// already compiled.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool StopOnError
        {
            get
            {
    var Result = FStopOnError;

        return Result;


            }

            set
            {

        FStopOnError = value;

            }

        }
    }
}
