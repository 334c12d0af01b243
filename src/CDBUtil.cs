/*
 * Opens MySQL connections and runs parameterized statements on a connection the caller supplies.
 * Command binds each value by position as @0, @1 and so on. Execute returns the affected-row
 * count, and Select maps each result row onto a new T by column name. Neither method opens or
 * closes the connection, so it must already be open.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection(String server, String database)
        {
            MySqlConnection conn = new MySqlConnection("Server=" + server + ";Database=" + database + ";Uid=pos;Pwd=pos");
            // The connection is returned open, and the caller owns it from here.
            conn.Open();
            return conn;
        }

        // Runs a query with the values as @0, @1...; each row fills the properties named like its columns.
        public List<T> Select<T>(MySqlConnection conn, String sql, params object[] values) where T : new()
        {
            List<T> list = new List<T>();
            using (MySqlDataReader reader = Command(conn, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    T model = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A column with no property of the same name makes GetProperty return
                        // null, so the call throws. A NULL column arrives as DBNull, which
                        // SetValue cannot store in an int, decimal or String property.
                        typeof(T).GetProperty(reader.GetName(i)).SetValue(model, reader.GetValue(i));
                    }
                    list.Add(model);
                }
            }
            return list;
        }

        public int Execute(MySqlConnection conn, String sql, params object[] values)
        {
            return Command(conn, sql, values).ExecuteNonQuery();
        }

        private MySqlCommand Command(MySqlConnection conn, String sql, object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@" + i, values[i]);
            }
            return command;
        }
    }
}
