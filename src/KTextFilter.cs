/*
 * Implements a word filter as a character trie, plus a few character-class helpers. KTextFilter
 * loads one word per line from a Unity text resource into a shared root KTFNode. Matching
 * lowercases the input, walks the trie from each start position and can skip digits, whitespace
 * and ASCII punctuation, so spaced or punctuated spellings still match. Conatins reports whether
 * any word occurs, and Parse overwrites the letters of each longest match with a replacement char,
 * repeating until a pass changes nothing. KTextUtility separately checks text for standalone
 * Hangul jamo, listed special characters and leading whitespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;


/// <summary>
/// One trie node: children are keyed by lowercase char, and End marks that the path from the root
/// to this node spells a full word.
/// </summary>
public class KTFNode
{
    public SortedDictionary<char, KTFNode> KTFChildList;
    public char Key;
    public bool End;

    public KTFNode()
    {
        this.KTFChildList = new SortedDictionary<char,KTFNode>();
        // Contains and Parse look only at child keys, so the root's own Key is never compared.
        this.Key = ' ';
        this.End = false;
    }

    public KTFNode(char SingleChar, bool EndChar)
    {
        this.KTFChildList = new SortedDictionary<char,KTFNode>();
        this.Key = SingleChar;
        this.End = EndChar;
    }

    // char_separate To Finite State Machine
    public void AddKTFNode(string Text)
    {
        // An empty string ends the recursion, so blank lines in the word file add nothing.
        if (1 > Text.Length)
            return;


        // Words are stored lowercase to match the lowercase lookups in Contains and Parse.
        char Head = char.ToLower(Text[0]);
        bool EndToken = (1 == Text.Length);

        KTFNode ChildNode = null;
        if (false == KTFChildList.ContainsKey(Head))
        {
            ChildNode = new KTFNode(Head, EndToken);
            KTFChildList.Add(Head, ChildNode);
        }
        else
        {
            ChildNode = KTFChildList[Head];
            // End is only ever raised, so adding "abc" after "ab" keeps "ab" as a word.
            if(false == ChildNode.End)
                ChildNode.End = EndToken;
        }

        // The rest of the word is inserted below the child, one level per character; "ab" builds
        // root, a, b with End set on b.
        Text = Text.Remove(0, 1);
        ChildNode.AddKTFNode(Text);
    }

    /// <summary>
    /// Exact-key lookup; the callers lowercase the char first.
    /// </summary>
    public KTFNode Find(char SingleChar)
    {
        if (true == KTFChildList.ContainsKey(SingleChar))
            return KTFChildList[SingleChar];

        return null;
    }

    public bool Compare(char Char)
    {
        return this.Key == Char;
    }

    /// <summary>
    /// Decides whether a char is skipped during matching. With IgnoreSpecialChar, codes 0–47,
    /// 58–64, 91–96 and 123–128 are skipped, which covers control chars, space and ASCII
    /// punctuation but not letters or digits. For example, "b.a.d" matches "bad" because each '.'
    /// (46) is skipped.
    /// </summary>
    public bool Continue(char SingleChar, bool IgnoreNumber, bool IgnoreWhiteSpace, bool IgnoreSpecialChar)
    {
        if (true == IgnoreNumber && true == char.IsNumber(SingleChar))
            return true;

        if (true == IgnoreWhiteSpace && true == char.IsWhiteSpace(SingleChar))
            return true;

        if (true == IgnoreSpecialChar)
        {
            if ((SingleChar >= 0 && SingleChar <= 47) ||
                (SingleChar >= 58 && SingleChar <= 64) ||
                (SingleChar >= 91 && SingleChar <= 96) ||
                (SingleChar >= 123 && SingleChar <= 128) )
            {
                return true;
            }
        }

        return false;
    }

    // Single_Char Not Compare
    public bool Contains(string Text, bool IgnoreNumber, bool IgnoreWhiteSpace, bool IgnoreSpecialChar)
    {
        // For each start position the trie is walked from this node. Ignored chars advance the
        // offset without moving in the trie, and the walk stops at the first char that has no
        // child.
        char[] Chars = Text.ToCharArray();
        for (int Position = 0; Position < Chars.Length; ++Position)
        {
            int CompareOffset = Position;
            KTFNode ParentNode = this;
            while ( ParentNode != null && CompareOffset < Chars.Length)
            {
                if ( Continue(Chars[CompareOffset], IgnoreNumber, IgnoreWhiteSpace, IgnoreSpecialChar) == true )
                    CompareOffset += 1;
                else
                {
                    KTFNode ChildNode = ParentNode.Find(char.ToLower(Chars[CompareOffset]));
                    if (null == ChildNode)
                        break;

                    CompareOffset += 1;
                    ParentNode = ChildNode;
                    if (true == ChildNode.End)
                        return true;
                }
            }

            // Every node passed on the walk is tested. With the words "ab" and "abcd", the
            // text "abc" still matches "ab".
            if (null != ParentNode && true == ParentNode.End)
                return true;
        }

        return false;
    }

    // Single_Char Not Compare
    public string Parse(string Text, bool IgnoreNumber, bool IgnoreWhiteSpace, bool IgnoreSpecialChar, char Replace, ref bool Modify)
    {
        // Reports whether this pass replaced anything; KTextFilter.Parse loops on it.
        Modify = false;

        char[] Chars = Text.ToCharArray();
        for (int Position = 0; Position < Chars.Length; ++Position)
        {
            int CompareOffset = Position;
            // Holds the offset just past the longest word found from Position, so with the words
            // "ab" and "abc" the text "abc" is replaced in full.
            int MatchEnd = Position;
            KTFNode ParentNode = this;
            while ( ParentNode != null && CompareOffset < Chars.Length )
            {
                if ( Continue(Chars[CompareOffset], IgnoreNumber, IgnoreWhiteSpace, IgnoreSpecialChar) == true )
                    CompareOffset += 1;
                else
                {
                    KTFNode ChildNode = ParentNode.Find(char.ToLower(Chars[CompareOffset]));
                    if (null == ChildNode)
                        break;

                    CompareOffset += 1;
                    ParentNode = ChildNode;
                    if (true == ChildNode.End)
                        MatchEnd = CompareOffset;
                }
            }

            // With the word "bad" and '*' as Replace, "b-a-d!" becomes "*-*-*!": the match runs
            // from offset 0 to 5, and only the three letters change.
            if (MatchEnd > Position)
            {
                // Skipped characters inside the range are left alone by the Continue check
                // below.
                for (int ModifyOffset = Position; ModifyOffset < MatchEnd; ++ModifyOffset)
                {
                    if (true == Continue(Chars[ModifyOffset], IgnoreNumber, IgnoreWhiteSpace, IgnoreSpecialChar))
                        continue;

                    Chars[ModifyOffset] = Replace;
                    Modify = true;
                }
            }
        }

        return new string(Chars);
    }
}

public sealed class KTextFilter
{
    /// <summary>
    /// Shared trie. Load replaces its children, so every caller sees the most recently loaded word
    /// list.
    /// </summary>
    public static KTFNode Root = new KTFNode();

    /// <summary>
    /// Runs once before KTextFilter is first used, so the default word list is in place before
    /// Conatins or Parse.
    /// </summary>
    static KTextFilter()
    {
        // Default Resource Load
        Load("Filter");
    }

    public static void Load(string ResourcePath)
    {
        TextAsset TextAsset = Resources.Load<TextAsset>(ResourcePath);

        string Data = TextAsset.text;
        // Removing carriage returns lets files with CRLF line endings split cleanly on '\n'.
        Data = Data.Replace("\r", string.Empty);

        string[] Lines = Data.Split('\n');

        // Clearing first makes each Load a full replacement rather than a merge.
        Root.KTFChildList.Clear();
        for (int Num = 0; Num < Lines.Length; ++Num)
        {
            Root.AddKTFNode(Lines[Num]);
        }
    }

    /// <summary>
    /// All three ignore options are on, so digits, whitespace and punctuation between letters do
    /// not break a match.
    /// </summary>
    public static bool Conatins(string Text)
    {
        return Root.Contains(Text, true, true, true);
    }

    /// <summary>
    /// Repeats Root.Parse until a pass replaces nothing.
    /// </summary>
    public static string Parse(string Text, char Replace)
    {
        bool Modify = false;
        do
        {
            Text = Root.Parse(Text, true, true, true, Replace, ref Modify);
        } while (true == Modify);

        return Text;
    }
}

public sealed class KTextUtility
{
    public static List<char> ProhibitCharList { get; private set; }
    public static List<char> SpecialCharList { get; private set; }
    
    static KTextUtility()
    {
        // Standalone Hangul consonants and vowels from the compatibility jamo block, as opposed to
        // composed syllables.
        ProhibitCharList = new List<char>() {'ㄱ','ㄴ','ㄷ','ㄹ','ㅁ','ㅂ','ㅅ','ㅇ','ㅈ','ㅊ','ㅋ','ㅌ','ㅍ','ㅎ','ㅏ','ㅑ','ㅓ','ㅕ','ㅗ','ㅛ','ㅜ','ㅠ','ㅡ','ㅣ'};
        SpecialCharList = new List<char>() { ' ', '[', '~', '!', '@', '\\', '#', '$', '%', '^', '&', '*', '(', ')', '=', '+', '|', '/', ':', ';', '?', '<', '>', ']' };
    }

    /// <summary>
    /// Returns Text with every char in ProhibitCharList removed; null and empty input are returned
    /// unchanged.
    /// </summary>
    public static string ProhibitStringExclude(string Text)
    {
        if (true == string.IsNullOrEmpty(Text))
            return Text;

        StringBuilder ResultText = new StringBuilder();

        for (int Num = 0; Num < Text.Length; ++Num)
        {
            if (true == ProhibitCharList.Contains(Text[Num]))
                continue;

            ResultText.Append(Text[Num]);
        }

        return ResultText.ToString();
    }

    public static bool HasProhibitString(string Text)
    {
        if (false == string.IsNullOrEmpty(Text))
        {
            for (int Num = 0; Num < Text.Length; ++Num)
            {
                if (true == ProhibitCharList.Contains(Text[Num]))
                    return true;
            }
        }

        return false;
    }

    public static bool HasSpecialString(string Text)
    {
        if (false == string.IsNullOrEmpty(Text))
        {
            for (int Num = 0; Num < Text.Length; ++Num)
            {
                if (true == IsSpecialChar(Text[Num]))
                    return true;
            }
        }

        return false;
    }

    public static bool IsSpecialChar(char Char)
    {
        if (true == SpecialCharList.Contains(Char))
            return true;

        return false;
    }

    /// <summary>
    /// Checks only the first char. char.IsWhiteSpace(string, int) throws on null or empty Text, so
    /// callers must pass at least one char.
    /// </summary>
    public static bool HasWhiteSpace(string Text)
    {
        return char.IsWhiteSpace(Text, 0);
    }

    /// <summary>
    /// True only for U+AC00 to U+D7AF (44032–55215), the Hangul Syllables block; compatibility jamo
    /// (U+3130–U+318F) and every other char give false.
    /// </summary>
    public static bool IsCompleteHangul(char Char)
    {
        if (Char >= 44032 && Char <= 55215)
            return true;

        if (Char >= 12592 && Char <= 12687)
            return false;

        return false;
    }

    /// <summary>
    /// Accepts ASCII letters only, so accented Latin letters give false.
    /// </summary>
    public static bool IsEnglish(char Char)
    {
        if ((Char >= 'a' && Char <= 'z') || (Char >= 'A' && Char <= 'Z'))
            return true;

        return false;
    }
}
