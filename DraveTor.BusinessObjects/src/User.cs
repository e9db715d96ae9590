/*
 * Loads SystemUser rows as User objects by identity, by id, or all at once, and formats a user as
 * a short text of name, surname and email.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using DraveTor.BusinessObjects.Base;
using NLog;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents the User Object
    /// </summary>
    [Serializable]
    public class User : SystemUserAbstract
    {
        #region --  Methods to get and work with the actual user  --

        /// <summary>
        /// Retrieves a user by their identity
        /// </summary>
        public static User GetByIdentity(string Identity)
        {
            return DataHandler.LoadFromSql<User>("SELECT * FROM SystemUser WHERE Identity = @Identity", new Dictionary<string, object> { { "@Identity", Identity } });
        }

        public static User GetById(int UserId)
        {
            // Looks up by the numeric key instead of the identity text.
            return DataHandler.LoadFromSql<User>("SELECT * FROM SystemUser WHERE UserId = @UserId", new Dictionary<string, object> { { "@UserId", UserId } });
        }

        /// <summary>
        /// Returns all the users
        /// </summary>
        public static List<User> GetUsers()
        {
            // Reads the whole table, with no filter or ordering.
            return DataHandler.LoadCollectionFromSql<List<User>, User>("SELECT * FROM SystemUser");
        }

        #endregion --  Methods to get and work with the actual user  --

        public override string ToString()
        {
            // Null parts concatenate as empty text, so a user without an email yields text ending
            // in "Email: ".
            return "Name: " + Name + ", Surname: " + Surname + ", Email: " + Email;
        }
    }
}
