/*
 * Holds one TRIPTYPES row and loads the whole table.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class Triptypes
    {
        public Int64 UID { get; set; }

        public string TYPE { get; set; }

        public Int64 ICONINDEX { get; set; }

#region Statics

        /// <summary>
        /// Unlike the other GetAll loaders, failures are not caught here, so a database error
        /// reaches the caller.
        /// </summary>
        public static List<Triptypes> GetAll()
        {
            return DataHandler.LoadCollectionFromSql<List<Triptypes>, Triptypes>("SELECT * FROM TRIPTYPES;");
        }
#endregion
    }
}
