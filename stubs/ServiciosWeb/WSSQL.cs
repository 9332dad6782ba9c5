// Stand-in for the web reference WSSQL and its server: the app's SQL runs on a SQLite database
// in memory, built from datos/<base>.sql. No server is dialled; users and passwords are not checked.
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Bririvia.Droid.WSSQL
{
    public class Service1
    {
        public string Url { get; set; }

        public DataSet SQLServerDataSetPuro(string sql, string baseDatos, string usuario, string clave)
        {
            using SqliteConnection conexion = BaseDatos.Abrir(baseDatos);
            using SqliteCommand comando = new SqliteCommand(Traducir(sql), conexion);
            var tabla = new DataTable();
            using (SqliteDataReader lector = comando.ExecuteReader()) tabla.Load(lector);
            var datos = new DataSet();
            datos.Tables.Add(tabla);
            return datos;
        }

        // The first value as text, "" when no row.
        public string SelectSQLServer(string campo, string tabla, string condicion, bool distinto, int filas, string baseDatos, string usuario, string clave)
        {
            using SqliteConnection conexion = BaseDatos.Abrir(baseDatos);
            string sql = "SELECT " + (distinto ? "DISTINCT " : "") + campo + " FROM " + tabla + " WHERE " + condicion + " LIMIT " + filas;
            using SqliteCommand comando = new SqliteCommand(Traducir(sql), conexion);
            return System.Convert.ToString(comando.ExecuteScalar());
        }

        public string SelectSQLServerPorServidor(string campo, string tabla, string condicion, bool distinto, int filas, string servidor, string baseDatos, string usuario, string clave) =>
            SelectSQLServer(campo, tabla, condicion, distinto, filas, baseDatos, usuario, clave);

        // Dates are stored as CONVERT style 120 text already.
        static string Traducir(string sql) => Regex.Replace(sql, @"CONVERT\(varchar,\s*(\w+),\s*120\)", "$1", RegexOptions.IgnoreCase);
    }
}

namespace Bririvia.Droid
{
    static class BaseDatos
    {
        // An unknown database fails as a failed connection does.
        internal static SqliteConnection Abrir(string nombre)
        {
            string archivo = Path.Combine(Path.GetDirectoryName(typeof(BaseDatos).Assembly.Location), "datos", nombre + ".sql");
            if (!File.Exists(archivo)) throw new SqliteException("No se puede abrir la base " + nombre, 14);
            var conexion = new SqliteConnection("Data Source=:memory:");
            conexion.Open();
            using var comando = new SqliteCommand(File.ReadAllText(archivo), conexion);
            comando.ExecuteNonQuery();
            return conexion;
        }
    }
}
