// Part of the SQL Server stand-in (stubs/SqlServerStandIn): SQL Server can't be had on this
// machine, so the commands run on PostgreSQL. This class turns the T-SQL forms that the
// project's SQL uses into PostgreSQL, and only those:
//   SET DATEFORMAT x (dropped: the literals are ISO), [brackets], N'..', TOP n / TOP(n),
//   OUTER/CROSS APPLY, UPDATE alias SET alias.col .. FROM Table alias [JOIN ..] WHERE ..,
//   IF [NOT] EXISTS (..) INSERT .. VALUES (..), (SELECT .. FOR XML PATH(''), TYPE).value(..),
//   CONVERT(type, expr[, style]), CAST(.. AS T-SQL type), DATEPART(unit, ..), CHAR(n), COUNT (int),
//   'True'/'False' compared with bit columns (integers here), AS 'alias', LIKE (case-insensitive
//   as SQL Server's collation), the T-SQL types of CREATE TABLE (for the schema file), and a ''
//   select item of a UNION whose column is a number (SQL Server converts it to 0).
// What PostgreSQL can do itself (isnull, getdate, newid, datepart, year, month, stuff, ltrim of a
// number, convert_style, the text + operator) is created once in the database by SchemaInstaller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TokenKind
    {
        Space,
        Comment,
        Word,
        Number,
        String,
        QuotedIdentifier,
        Parameter,
        Punct
    }

    internal sealed class Token
    {
        public TokenKind Kind;
        public string Text;

        public Token(TokenKind kind, string text)
        {
            Kind = kind;
            Text = text;
        }

        public bool IsWord(string word)
        {
            return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsPunct(string punct)
        {
            return Kind == TokenKind.Punct && Text == punct;
        }

        public override string ToString()
        {
            switch (Kind)
            {
                case TokenKind.String:
                    return "'" + Text.Replace("'", "''") + "'";
                case TokenKind.QuotedIdentifier:
                    // T-SQL names are case-insensitive and PostgreSQL folds plain names to lower
                    // case, so a quoted name is written in lower case to find the same object.
                    return "\"" + Text.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
                default:
                    return Text;
            }
        }
    }

    internal static class TSqlRewriter
    {
        private static readonly HashSet<string> ExpressionKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "THEN", "ELSE", "WHEN", "AND", "OR", "NOT", "IN", "BY", "ON", "WHERE", "SET", "VALUES", "CASE", "RETURN"
        };

        /// <param name="columnTypes">Gives the PostgreSQL type names of the columns of a statement, without running it.</param>
        public static string Rewrite(string sql, Func<string, IList<string>> columnTypes = null)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;

            var t = Tokenize(sql);
            RemoveSetDateFormat(t);
            RewriteIfExistsInsert(t);
            RewriteUpdateFrom(t);
            RewriteForXml(t);
            RewriteApply(t);
            RewriteTop(t);
            RewriteFunctions(t);
            RewriteTypes(t);
            RewriteLiterals(t);
            if (columnTypes != null)
                RewriteUnionEmptyTexts(t, columnTypes);
            return string.Concat(t.Select(x => x.ToString()));
        }

        /// <summary>
        /// Spelling of each name in the T-SQL text, by its lower-case form: PostgreSQL gives plain
        /// column names back in lower case, and dynamic rows are read by name.
        /// </summary>
        public static Dictionary<string, string> NameSpellings(string sql)
        {
            var map = new Dictionary<string, string>(StringComparer.Ordinal);
            if (string.IsNullOrEmpty(sql))
                return map;

            var t = Tokenize(sql);
            for (int i = 0; i < t.Count; i++)
            {
                var tok = t[i];
                bool alias = Prev(t, i) >= 0 && t[Prev(t, i)].IsWord("AS");
                if (tok.Kind == TokenKind.Word || tok.Kind == TokenKind.QuotedIdentifier || (alias && tok.Kind == TokenKind.String))
                {
                    string key = tok.Text.ToLowerInvariant();
                    if (alias || !map.ContainsKey(key))
                        map[key] = tok.Text;
                }
            }
            return map;
        }

        #region Tokens

        internal static List<Token> Tokenize(string sql)
        {
            var list = new List<Token>();
            int i = 0;
            int n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    list.Add(new Token(TokenKind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    list.Add(new Token(TokenKind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    list.Add(new Token(TokenKind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    // N'..' is the same text as '..' here.
                    if (c != '\'') i++;
                    i++;
                    var sb = new StringBuilder();
                    while (i < n)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Token(TokenKind.String, sb.ToString()));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    i++;
                    var sb = new StringBuilder();
                    while (i < n)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Token(TokenKind.QuotedIdentifier, sb.ToString()));
                }
                else if (c == '@')
                {
                    i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && IsWordChar(sql[i])) i++;
                    list.Add(new Token(TokenKind.Parameter, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && IsWordChar(sql[i])) i++;
                    list.Add(new Token(TokenKind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Token(TokenKind.Number, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "::" || two == "||")
                    {
                        i += 2;
                        list.Add(new Token(TokenKind.Punct, two));
                    }
                    else
                    {
                        i++;
                        list.Add(new Token(TokenKind.Punct, c.ToString()));
                    }
                }
            }
            return list;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';
        }

        private static int Next(List<Token> t, int i)
        {
            for (int j = i + 1; j < t.Count; j++)
                if (t[j].Kind != TokenKind.Space && t[j].Kind != TokenKind.Comment)
                    return j;
            return -1;
        }

        private static int Prev(List<Token> t, int i)
        {
            for (int j = i - 1; j >= 0; j--)
                if (t[j].Kind != TokenKind.Space && t[j].Kind != TokenKind.Comment)
                    return j;
            return -1;
        }

        private static bool IsWordAt(List<Token> t, int i, string word)
        {
            return i >= 0 && i < t.Count && t[i].IsWord(word);
        }

        private static bool IsPunctAt(List<Token> t, int i, string punct)
        {
            return i >= 0 && i < t.Count && t[i].IsPunct(punct);
        }

        /// <summary>Index of the ')' that closes the '(' at open, or -1.</summary>
        private static int Close(List<Token> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].IsPunct("(")) depth++;
                else if (t[j].IsPunct(")") && --depth == 0) return j;
            }
            return -1;
        }

        /// <summary>Index of the '(' that encloses position i, or -1.</summary>
        private static int Enclosing(List<Token> t, int i)
        {
            int depth = 0;
            for (int j = i - 1; j >= 0; j--)
            {
                if (t[j].IsPunct(")")) depth++;
                else if (t[j].IsPunct("(") && depth-- == 0) return j;
            }
            return -1;
        }

        /// <summary>First index in [from, to) at the same paren level as from that is the word, or -1.</summary>
        private static int FindWord(List<Token> t, int from, int to, params string[] words)
        {
            int depth = 0;
            for (int j = from; j < to && j < t.Count; j++)
            {
                if (t[j].IsPunct("(")) depth++;
                else if (t[j].IsPunct(")")) { if (--depth < 0) return -1; }
                else if (depth == 0 && t[j].IsPunct(";")) return -1;
                else if (depth == 0 && t[j].Kind == TokenKind.Word && words.Any(w => t[j].IsWord(w))) return j;
            }
            return -1;
        }

        /// <summary>End (exclusive) of the statement or clause that runs from i at the same paren level.</summary>
        private static int StatementEnd(List<Token> t, int i)
        {
            int depth = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].IsPunct("(")) depth++;
                else if (t[j].IsPunct(")")) { if (--depth < 0) return j; }
                else if (depth == 0 && t[j].IsPunct(";")) return j;
            }
            return t.Count;
        }

        private static List<Token> Slice(List<Token> t, int from, int to)
        {
            return t.GetRange(from, Math.Max(0, to - from));
        }

        private static void Replace(List<Token> t, int from, int to, IEnumerable<Token> with)
        {
            t.RemoveRange(from, to - from);
            t.InsertRange(from, with);
        }

        private static List<Token> Join(params object[] parts)
        {
            var list = new List<Token>();
            foreach (var part in parts)
            {
                if (part is string s) list.AddRange(Tokenize(s));
                else if (part is IEnumerable<Token> tokens) list.AddRange(tokens);
            }
            return list;
        }

        #endregion

        #region Statements

        /// <summary>SET DATEFORMAT ymd[;]: the literals are year-month-day anyway.</summary>
        private static void RemoveSetDateFormat(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsWord("SET")) continue;
                int f = Next(t, i);
                if (!IsWordAt(t, f, "DATEFORMAT")) continue;
                int v = Next(t, f);
                int end = v < 0 ? t.Count : v + 1;
                int semi = Next(t, v);
                if (IsPunctAt(t, semi, ";")) end = semi + 1;
                Replace(t, i, end, Tokenize(" "));
            }
        }

        /// <summary>IF [NOT] EXISTS (q) INSERT INTO x (cols) VALUES (v) → INSERT INTO x (cols) SELECT v WHERE [NOT] EXISTS (q).</summary>
        private static void RewriteIfExistsInsert(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsWord("IF")) continue;
                int e = Next(t, i);
                bool not = IsWordAt(t, e, "NOT");
                if (not) e = Next(t, e);
                if (!IsWordAt(t, e, "EXISTS")) continue;
                int qOpen = Next(t, e);
                if (!IsPunctAt(t, qOpen, "(")) continue;
                int qClose = Close(t, qOpen);
                int ins = Next(t, qClose);
                if (!IsWordAt(t, ins, "INSERT")) continue;
                int values = FindWord(t, ins, t.Count, "VALUES");
                int vOpen = Next(t, values);
                if (values < 0 || !IsPunctAt(t, vOpen, "(")) continue;
                int vClose = Close(t, vOpen);

                var rebuilt = Join(Slice(t, ins, values), "SELECT ", Slice(t, vOpen + 1, vClose),
                    not ? " WHERE NOT EXISTS " : " WHERE EXISTS ", Slice(t, qOpen, qClose + 1));
                Replace(t, i, vClose + 1, rebuilt);
            }
        }

        /// <summary>
        /// UPDATE a SET a.col = .. FROM Table AS a [JOIN ..] WHERE .. → UPDATE Table AS a SET col = ..
        /// WHERE .. (joins: WHERE a.ctid IN (SELECT a.ctid FROM .. WHERE ..)).
        /// </summary>
        private static void RewriteUpdateFrom(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsWord("UPDATE")) continue;
                int target = Next(t, i);
                int set = Next(t, target);
                if (target < 0 || !IsWordAt(t, set, "SET")) continue;
                int end = StatementEnd(t, set);
                int from = FindWord(t, set + 1, end, "FROM");
                if (from < 0) continue;
                int where = FindWord(t, from + 1, end, "WHERE");
                int fromEnd = where < 0 ? end : where;

                // First FROM item: Table [AS] alias, where the alias (or the table) is the target.
                int tableIdx = Next(t, from);
                int aliasIdx = Next(t, tableIdx);
                if (IsWordAt(t, aliasIdx, "AS")) aliasIdx = Next(t, aliasIdx);
                string targetName = t[target].Text;
                string table = t[tableIdx].ToString();
                string alias;
                int afterFirst;
                if (aliasIdx >= 0 && aliasIdx < fromEnd && t[aliasIdx].Kind == TokenKind.Word && !IsJoinWord(t[aliasIdx])
                    && string.Equals(t[aliasIdx].Text, targetName, StringComparison.OrdinalIgnoreCase))
                {
                    alias = t[aliasIdx].Text;
                    afterFirst = aliasIdx + 1;
                }
                else if (string.Equals(t[tableIdx].Text, targetName, StringComparison.OrdinalIgnoreCase))
                {
                    alias = t[tableIdx].Text;
                    afterFirst = tableIdx + 1;
                }
                else
                {
                    continue;
                }

                // SET a.col = .. → SET col = .. (PostgreSQL names the target columns bare).
                var setList = Slice(t, set + 1, from);
                int depth = 0;
                bool itemStart = true;
                for (int j = 0; j < setList.Count; j++)
                {
                    var tok = setList[j];
                    if (tok.Kind == TokenKind.Space || tok.Kind == TokenKind.Comment) continue;
                    if (tok.IsPunct("(")) depth++;
                    else if (tok.IsPunct(")")) depth--;
                    if (depth == 0 && itemStart && tok.Kind == TokenKind.Word && string.Equals(tok.Text, alias, StringComparison.OrdinalIgnoreCase)
                        && j + 1 < setList.Count && setList[j + 1].IsPunct("."))
                    {
                        setList.RemoveRange(j, 2);
                        j--;
                        itemStart = false;
                        continue;
                    }
                    itemStart = depth == 0 && tok.IsPunct(",");
                }

                bool joins = Next(t, afterFirst - 1) >= 0 && Next(t, afterFirst - 1) < fromEnd;
                List<Token> rebuilt;
                if (!joins)
                {
                    rebuilt = Join("UPDATE ", table, " AS ", alias, " SET", setList, " ", Slice(t, fromEnd, end));
                }
                else
                {
                    rebuilt = Join("UPDATE ", table, " AS ", alias, " SET", setList, " WHERE ", alias, ".ctid IN (SELECT ", alias, ".ctid ",
                        Slice(t, from, end), ")");
                }
                Replace(t, i, end, rebuilt);
            }
        }

        private static bool IsJoinWord(Token tok)
        {
            return tok.IsWord("JOIN") || tok.IsWord("INNER") || tok.IsWord("LEFT") || tok.IsWord("RIGHT") || tok.IsWord("CROSS")
                || tok.IsWord("FULL") || tok.IsWord("OUTER") || tok.IsWord("WHERE");
        }

        /// <summary>
        /// (SELECT expr FROM .. [ORDER BY o] FOR XML PATH('')[, TYPE]).value('.', ..) →
        /// (SELECT string_agg(CAST(expr AS text), '' ORDER BY o) FROM ..): the rows' text joined.
        /// </summary>
        private static void RewriteForXml(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsWord("FOR") || !IsWordAt(t, Next(t, i), "XML")) continue;
                int open = Enclosing(t, i);
                if (open < 0) continue;
                int close = Close(t, open);
                int select = Next(t, open);
                if (!IsWordAt(t, select, "SELECT")) continue;
                int from = FindWord(t, select + 1, i, "FROM");
                if (from < 0) continue;
                int order = FindWord(t, from + 1, i, "ORDER");
                var expr = Slice(t, select + 1, from);
                var body = Slice(t, from, order < 0 ? i : order);
                var orderBy = order < 0 ? new List<Token>() : Join(" ", Slice(t, order, i));
                // string_agg joins the raw text. SQL Server wraps a named column in an element of
                // that name and, without TYPE and .value, writes characters such as & as entities;
                // neither happens here.
                var inner = Join("SELECT string_agg(CAST(", expr, " AS text), ''", orderBy, ") ", body);

                // .value('.', 'NVARCHAR(MAX)') after the subquery reads the joined text back.
                int dot = Next(t, close);
                int end = close + 1;
                if (IsPunctAt(t, dot, ".") && IsWordAt(t, Next(t, dot), "value"))
                {
                    int vOpen = Next(t, Next(t, dot));
                    if (IsPunctAt(t, vOpen, "(")) end = Close(t, vOpen) + 1;
                }
                Replace(t, open, end, Join("(", inner, ")"));
            }
        }

        /// <summary>OUTER APPLY (q) x → LEFT JOIN LATERAL (q) x ON TRUE; CROSS APPLY → CROSS JOIN LATERAL.</summary>
        private static void RewriteApply(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                bool outer = t[i].IsWord("OUTER");
                if (!outer && !t[i].IsWord("CROSS")) continue;
                int apply = Next(t, i);
                if (!IsWordAt(t, apply, "APPLY")) continue;
                int open = Next(t, apply);
                if (!IsPunctAt(t, open, "(")) continue;
                int close = Close(t, open);
                int alias = Next(t, close);
                if (IsWordAt(t, alias, "AS")) alias = Next(t, alias);
                if (outer && alias >= 0)
                    t.InsertRange(alias + 1, Tokenize(" ON TRUE"));
                Replace(t, i, apply + 1, Tokenize(outer ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL"));
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n / TOP (n) .. → SELECT [DISTINCT] .. LIMIT n at the end of that SELECT.</summary>
        private static void RewriteTop(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsWord("SELECT")) continue;
                int top = Next(t, i);
                if (IsWordAt(t, top, "DISTINCT")) top = Next(t, top);
                if (!IsWordAt(t, top, "TOP")) continue;
                int value = Next(t, top);
                List<Token> count;
                int topEnd;
                if (IsPunctAt(t, value, "("))
                {
                    int close = Close(t, value);
                    count = Slice(t, value + 1, close);
                    topEnd = close + 1;
                }
                else
                {
                    count = Slice(t, value, value + 1);
                    topEnd = value + 1;
                }
                Replace(t, top, topEnd, Tokenize(" "));

                // A branch of UNION / EXCEPT / INTERSECT takes its LIMIT inside parentheses.
                int end = StatementEnd(t, i);
                int setOp = FindWord(t, i + 1, end, "UNION", "EXCEPT", "INTERSECT");
                int before = Prev(t, i);
                bool branch = setOp >= 0 || (before >= 0 && (t[before].IsWord("UNION") || t[before].IsWord("ALL")
                    || t[before].IsWord("EXCEPT") || t[before].IsWord("INTERSECT")));
                if (setOp >= 0) end = setOp;
                t.InsertRange(end, Join(" LIMIT ", count, branch ? ") " : " "));
                if (branch)
                {
                    t.Insert(i, new Token(TokenKind.Punct, "("));
                    i++;
                }
            }
        }

        #endregion

        #region Expressions

        private static void RewriteFunctions(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var tok = t[i];
                if (tok.Kind != TokenKind.Word) continue;
                int open = Next(t, i);
                if (!IsPunctAt(t, open, "(")) continue;

                if (tok.IsWord("DATEPART"))
                {
                    // The unit is a keyword in T-SQL and a text argument of the function here.
                    int unit = Next(t, open);
                    if (unit >= 0 && t[unit].Kind == TokenKind.Word)
                        t[unit] = new Token(TokenKind.String, t[unit].Text.ToLowerInvariant());
                }
                else if (tok.IsWord("CONVERT"))
                {
                    int close = Close(t, open);
                    var args = SplitArgs(t, open, close);
                    if (args.Count < 2) continue;
                    var type = MapType(args[0]);
                    var cast = args.Count > 2
                        ? Join("CAST(convert_style(", args[1], ", ", args[2], ") AS ", type, ")")
                        : Join("CAST(", args[1], " AS ", type, ")");
                    Replace(t, i, close + 1, cast);
                }
                else if (tok.IsWord("COUNT"))
                {
                    // COUNT is an int in T-SQL (bigint here), as the callers read it.
                    int close = Close(t, open);
                    if (IsWordAt(t, Next(t, close), "OVER")) continue;
                    Replace(t, i, close + 1, Join("CAST(", Slice(t, i, close + 1), " AS integer)"));
                    i += 2;
                }
                else if (tok.IsWord("CHAR"))
                {
                    // CHAR(10) the function, not the type of CAST(.. AS CHAR(4)) or of a column.
                    int prev = Prev(t, i);
                    bool typePosition = prev >= 0 && (t[prev].IsWord("AS")
                        || (t[prev].Kind == TokenKind.Word && !ExpressionKeywords.Contains(t[prev].Text))
                        || t[prev].Kind == TokenKind.QuotedIdentifier);
                    if (!typePosition)
                        t[i] = new Token(TokenKind.Word, "chr");
                }
            }
        }

        /// <summary>T-SQL types after AS in CAST(..) and in the column list of CREATE TABLE.</summary>
        private static void RewriteTypes(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsWord("CAST") && IsPunctAt(t, Next(t, i), "("))
                {
                    int open = Next(t, i);
                    int close = Close(t, open);
                    int asIdx = FindWord(t, open + 1, close, "AS");
                    if (asIdx < 0) continue;
                    var type = MapType(Slice(t, asIdx + 1, close));
                    Replace(t, asIdx + 1, close, Join(" ", type));
                }
                else if (t[i].IsWord("CREATE") && IsWordAt(t, Next(t, i), "TABLE"))
                {
                    int name = Next(t, Next(t, i));
                    while (IsPunctAt(t, Next(t, name), "."))
                        name = Next(t, Next(t, name));
                    int open = Next(t, name);
                    if (!IsPunctAt(t, open, "(")) continue;
                    RewriteColumnList(t, open);
                    int close = Close(t, open);
                    // ON [PRIMARY] and WITH (..) storage options mean nothing here.
                    int on = Next(t, close);
                    if (IsWordAt(t, on, "ON"))
                        t.RemoveRange(close + 1, Next(t, on) - close);
                }
            }
        }

        private static void RewriteColumnList(List<Token> t, int open)
        {
            int close = Close(t, open);
            var items = SplitArgs(t, open, close);
            var rebuilt = new List<Token> { new Token(TokenKind.Punct, "(") };
            for (int k = 0; k < items.Count; k++)
            {
                var item = items[k];
                if (k > 0) rebuilt.Add(new Token(TokenKind.Punct, ","));
                int first = Next(item, -1);
                bool constraint = first >= 0 && (item[first].IsWord("CONSTRAINT") || item[first].IsWord("PRIMARY") || item[first].IsWord("UNIQUE")
                    || item[first].IsWord("FOREIGN") || item[first].IsWord("CHECK") || item[first].IsWord("INDEX"));
                var result = new List<Token>();
                if (constraint)
                {
                    result.AddRange(item);
                }
                else
                {
                    int typeIdx = Next(item, first);
                    int typeEnd = typeIdx + 1;
                    int p = Next(item, typeIdx);
                    if (IsPunctAt(item, p, "(")) typeEnd = Close(item, p) + 1;
                    result.AddRange(Slice(item, 0, typeIdx));
                    result.AddRange(MapType(Slice(item, typeIdx, typeEnd)));
                    result.AddRange(Slice(item, typeEnd, item.Count));
                }

                // IDENTITY(seed, step), CLUSTERED, ASC/DESC in key lists, WITH (..) options.
                for (int j = 0; j < result.Count; j++)
                {
                    if (result[j].IsWord("IDENTITY"))
                    {
                        int end = j + 1;
                        int p = Next(result, j);
                        if (IsPunctAt(result, p, "(")) end = Close(result, p) + 1;
                        // The seed and step are dropped, so numbering starts at 1 and steps by 1.
                        // BY DEFAULT also accepts an explicit value in an INSERT, which SQL Server
                        // refuses unless IDENTITY_INSERT is on.
                        var identity = Tokenize("GENERATED BY DEFAULT AS IDENTITY");
                        Replace(result, j, end, identity);
                        j += identity.Count - 1;
                    }
                    else if (result[j].IsWord("CLUSTERED") || result[j].IsWord("NONCLUSTERED") || result[j].IsWord("ASC") || result[j].IsWord("DESC"))
                    {
                        // DESC in a key list is dropped along with CLUSTERED, so the key's index
                        // is built ascending here.
                        result[j] = new Token(TokenKind.Space, " ");
                    }
                    else if (result[j].IsWord("WITH") && IsPunctAt(result, Next(result, j), "("))
                    {
                        Replace(result, j, Close(result, Next(result, j)) + 1, Tokenize(" "));
                    }
                }
                rebuilt.AddRange(result);
            }
            rebuilt.Add(new Token(TokenKind.Punct, ")"));
            Replace(t, open, close + 1, rebuilt);
        }

        /// <summary>The comma-separated items between the parens at open and close.</summary>
        private static List<List<Token>> SplitArgs(List<Token> t, int open, int close)
        {
            var args = new List<List<Token>>();
            int depth = 0;
            int start = open + 1;
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].IsPunct("(")) depth++;
                else if (t[j].IsPunct(")")) depth--;
                else if (depth == 0 && t[j].IsPunct(","))
                {
                    args.Add(Slice(t, start, j));
                    start = j + 1;
                }
            }
            args.Add(Slice(t, start, close));
            return args;
        }

        /// <summary>A T-SQL type name with its length or precision, as PostgreSQL names it.</summary>
        private static List<Token> MapType(List<Token> type)
        {
            int nameIdx = Next(type, -1);
            if (nameIdx < 0 || (type[nameIdx].Kind != TokenKind.Word && type[nameIdx].Kind != TokenKind.QuotedIdentifier))
                return type;
            string name = type[nameIdx].Text.ToLowerInvariant();
            int open = Next(type, nameIdx);
            List<Token> args = null;
            if (IsPunctAt(type, open, "("))
                args = Slice(type, open + 1, Close(type, open));
            string size = args == null ? "" : string.Concat(args.Select(a => a.ToString())).Trim();
            bool max = string.Equals(size, "max", StringComparison.OrdinalIgnoreCase);
            string mapped;
            switch (name)
            {
                case "uniqueidentifier": mapped = "uuid"; break;
                // Precision differs: SQL Server rounds datetime to .000, .003 or .007 of a second
                // and smalldatetime to the minute, while timestamp keeps microseconds.
                case "datetime":
                case "datetime2":
                case "smalldatetime": mapped = "timestamp"; break;
                case "datetimeoffset": mapped = "timestamptz"; break;
                case "time": mapped = "time"; break;
                case "bit": mapped = "integer"; break;
                // smallint holds -32768 to 32767, so values outside tinyint's 0 to 255, which SQL
                // Server rejects, are stored here.
                case "tinyint": mapped = "smallint"; break;
                // Every float becomes double precision, including float(n) with n up to 24, which
                // SQL Server stores as real.
                case "float": mapped = "double precision"; break;
                case "money":
                case "smallmoney": mapped = "numeric(19,4)"; break;
                case "varbinary":
                case "binary":
                case "image": mapped = "bytea"; break;
                case "ntext": mapped = "text"; break;
                case "nvarchar":
                case "varchar":
                    // Without a length the column is unbounded here, while SQL Server gives
                    // varchar and nvarchar a length of 1 in a declaration and 30 in CAST or
                    // CONVERT. Example: CAST(x AS varchar) keeps all of a 40-character x here but
                    // 30 characters in SQL Server.
                    mapped = max ? "text" : (size.Length > 0 ? "varchar(" + size + ")" : "varchar");
                    break;
                case "nchar":
                case "char":
                    mapped = size.Length > 0 ? "char(" + size + ")" : "char";
                    break;
                default:
                    return type;
            }
            var result = Slice(type, 0, nameIdx);
            result.Add(new Token(TokenKind.Word, mapped));
            int after = args == null ? nameIdx + 1 : Close(type, open) + 1;
            result.AddRange(Slice(type, after, type.Count));
            return result;
        }

        /// <summary>
        /// bit = 'True' → bit = 1 (bit columns are integers here); AS 'alias' → AS "alias"; LIKE →
        /// ILIKE (SQL Server's collation ignores case).
        /// </summary>
        private static void RewriteLiterals(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                // ILIKE knows only % and _ as wildcards. A [..] set in a pattern, which SQL
                // Server's LIKE treats as a class of characters, matches only its own literal text
                // here.
                if (t[i].IsWord("LIKE"))
                    t[i] = new Token(TokenKind.Word, "ILIKE");
                if (t[i].Kind != TokenKind.String) continue;
                int prev = Prev(t, i);
                if (prev < 0) continue;
                var p = t[prev];
                if (p.IsWord("AS"))
                {
                    t[i] = new Token(TokenKind.QuotedIdentifier, t[i].Text);
                }
                else if (p.IsPunct("=") || p.IsPunct("<>") || p.IsPunct("!="))
                {
                    if (string.Equals(t[i].Text, "true", StringComparison.OrdinalIgnoreCase))
                        t[i] = new Token(TokenKind.Number, "1");
                    else if (string.Equals(t[i].Text, "false", StringComparison.OrdinalIgnoreCase))
                        t[i] = new Token(TokenKind.Number, "0");
                }
            }
        }

        /// <summary>
        /// SELECT .., '' AS x, .. UNION SELECT .., e.number, ..: SQL Server converts the '' to the type of its column (0 for a
        /// number); PostgreSQL refuses it. The column types of the statement (one statement alone) are asked with NULL in
        /// the place of each such '', and a '' whose column is a number becomes 0.
        /// </summary>
        private static void RewriteUnionEmptyTexts(List<Token> t, Func<string, IList<string>> columnTypes)
        {
            int end = StatementEnd(t, 0);
            if ((end < t.Count && Next(t, end) >= 0) || FindWord(t, 0, end, "UNION") < 0) return;

            var empties = new Dictionary<Token, int>();
            int depth = 0;
            for (int i = 0; i < end; i++)
            {
                if (t[i].IsPunct("(")) depth++;
                else if (t[i].IsPunct(")")) depth--;
                if (depth != 0 || !t[i].IsWord("SELECT")) continue;

                int from = FindWord(t, i + 1, end, "FROM", "UNION");
                var items = SplitArgs(t, i, from < 0 ? end : from);
                for (int k = 0; k < items.Count; k++)
                {
                    int first = Next(items[k], -1);
                    // after a * the position of the column is not known here
                    if (items[k].Any(x => x.IsPunct("*"))) break;
                    if (first >= 0 && items[k][first].Kind == TokenKind.String && items[k][first].Text.Length == 0)
                        empties[items[k][first]] = k;
                }
            }
            if (empties.Count == 0) return;

            var types = columnTypes(string.Concat(t.Select(x => empties.ContainsKey(x) ? "NULL" : x.ToString())));
            var numbers = new HashSet<string> { "smallint", "integer", "bigint", "numeric", "real", "double precision" };
            for (int i = 0; i < t.Count; i++)
            {
                if (empties.TryGetValue(t[i], out int ordinal) && ordinal < types.Count && numbers.Contains(types[ordinal]))
                    t[i] = new Token(TokenKind.Number, "0");
            }
        }

        #endregion
    }
}
