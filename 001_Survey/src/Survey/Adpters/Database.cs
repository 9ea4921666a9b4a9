/*
 * Keeps survey questions in a local SQLite file, Questions_.db, in the app's personal folder, and
 * offers create, insert, select, update and delete-all operations on its Questions table. Each
 * method opens its own connection and disposes it before returning, so no connection is shared
 * between calls. CreteDataBase should run before the others, since they assume the Questions table
 * exists. Only SQLiteException is caught; it is logged, and the method returns false, null or -1,
 * or nothing at all for the update.
 */
using Android.Database.Sqlite;
using Android.Util;
using Survey.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Survey.Adpters
{
    class DataBase
    {
        /// <summary>
        /// Base folder for the database path, built again with Path.Combine in every method.
        /// </summary>
        string folder = (Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        public bool CreteDataBase()
        {
            try
            {
                // CreateTable builds the Questions table from the Questions type when it is
                // missing.
                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {

                    connection.CreateTable<Questions>();
                    return true;
                }
            }
            catch (SQLite.SQLiteException ex)
            {
                Log.Error("sasa", (ex.Message).ToString());
                return false;
            }
        }

        public bool InsertIntoQuestions(Questions qustion)
        {
            try
            {

                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {
                    var ss =  connection.Insert(qustion);
                    
                    // True whenever Insert did not throw.
                    return true;
                }
            }
            catch (SQLite.SQLiteException ex)
            {
                Log.Error("sasa", (ex.Message).ToString());
                return false;
            }
        }

        public List<Questions> SelectFromQuestions()
        {
            try
            {
                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {
                    // ToList runs the query now, while the connection is still open; a lazy query
                    // would run after the using block has disposed it.
                    return (connection.Table<Questions>().ToList());
                   
                }
            }
            catch (SQLite.SQLiteException ex)
            {
                Log.Error("sasa", (ex.Message).ToString());
                // Null means a failure, while an empty list means no rows.
                return null;
            }
        }
        public List<Questions> SelectFromQuestions(int Id)
        {
            try
            {
                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {
                    // Id is bound to the placeholder, and the result is a list, empty when nothing
                    // matches.
                    return connection.Query<Questions>("select * from Questions where Id=?", Id).ToList();
                }
            }
            catch (SQLite.SQLiteException ex)
            {
                Log.Error("sasa", (ex.Message).ToString());
                return null;
            }
        }

        public void update_questions(int question_no,string question_txt, int answer_type)
        {


            try
            {

                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {
                    // Matches on Question_No, not Id, and a number with no matching row changes
                    // nothing without raising an error.
                    connection.Execute("UPDATE Questions Set Question_Text  = ?,Answer_Type= ? WHERE Question_No = ?", question_txt, answer_type.ToString(), question_no);
                }

            }
            catch (SQLite.SQLiteException exec1)
            {
                Android.Util.Log.Error("udate_exception", (exec1.Message).ToString());
            }
        }

        public int DeleteAllQuestions()
        {
            try
            {
                using (var connection = new SQLite.SQLiteConnection(Path.Combine(folder, "Questions_.db"), true))
                {
                    var questions = connection.Query<Questions>("DELETE FROM  Questions ");
                    // Returns 1 however many rows were deleted, including none.
                    return 1;
                }
            }
            catch (SQLite.SQLiteException ex)
            {
                Log.Error("sasa", (ex.Message).ToString());
                return -1;
            }

        }


    }
}
