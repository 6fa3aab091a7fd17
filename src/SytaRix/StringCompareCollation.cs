using System;
using System.Data.Common;
using System.Data.SQLite;

namespace SytaRix
{
    /// <summary>
    /// SQLite collation STRING_COMPARE: orders text as the program's strings compare, by the
    /// current culture.
    /// </summary>
    [SQLiteFunction(Name = "STRING_COMPARE", FuncType = FunctionType.Collation)]
    public class StringCompareCollation : SQLiteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Makes the collation known to an open connection.
        /// </summary>
        public static void Register(DbConnection db)
        {
            ((SQLiteConnection)db).BindFunction(new SQLiteFunctionAttribute("STRING_COMPARE", 2, FunctionType.Collation), new StringCompareCollation());
        }
    }
}
