/*
 * Persists a user account to the SystemUser table through DataHandler, using parameterized SQL
 * with one parameter per stored property. Insert writes a new row and sets UserId from SQLite's
 * last_insert_rowid(). Update then rewrites the listed columns of the row with that UserId, and
 * Delete removes that row. Before Update or Delete can reach the intended row, UserId must be set,
 * either by Insert or by loading it elsewhere.
 */
using System.Collections.Generic;
using System;
using DraveTor.Utilities;

namespace DraveTor.BusinessObjects.Base
{
    [Serializable]
    public abstract class SystemUserAbstract
	{
		/// <summary>
		/// Backed by _allowMarketing, which starts as true, so a new user allows marketing unless
		/// this is cleared before Insert.
		/// </summary>
		public bool AllowMarketing
		{
			get
			{
				return this._allowMarketing;
			}
			set
			{
				this._allowMarketing = value;
			}
		}

        public int UserId { get; set; }

        public int UserRoleId { get; set; }

	    public string Identity { get; set; }

	    public string Name { get; set; }

	    public string Surname { get; set; }

	    public string Email { get; set; }

	    public string Country { get; set; }

	    public DateTime DateOfBirth { get; set; }

	    public string Province { get; set; }

	    public bool IsSent { get; set; }

	    public int Purchased { get; set; }

	    public string ForgotPassword { get; set; }

	    public bool DataSent { get; set; }

	    public string SecurityQuestion1 { get; set; }

	    public string SecurityAnswer1 { get; set; }

	    public string SecurityQuestion2 { get; set; }

	    public string SecurityAnswer2 { get; set; }

	    public string SecurityQuestion3 { get; set; }

	    public string SecurityAnswer3 { get; set; }

	    public string Username { get; set; }

	    public string Password { get; set; }

	    public bool IsDeleted { get; set; }

		private bool _allowMarketing = true;

	    /// <summary>
	    /// Rewrites every listed column for the row matching UserId, including Username, Password
	    /// and IsDeleted, and returns DataHandler's result.
	    /// </summary>
	    public bool Update()
	    {
	        return DataHandler.CallSqlText("UPDATE SystemUser SET [UserRoleId]=@UserRoleId, [Identity]=@Identity, [Name]=@Name, [Surname]=@Surname, [Email]=@Email, [Country]=@Country, [Province]=@Province ,[DateOfBirth]=@DateOfBirth, [IsSent]=@IsSent, AllowMarketing = @AllowMarketing, Purchased = @Purchased, ForgotPassword=@ForgotPassword, DataSent=@DataSent, SecurityQuestion1=@SecurityQuestion1, SecurityAnswer1=@SecurityAnswer1, SecurityQuestion2=@SecurityQuestion2, SecurityAnswer2=@SecurityAnswer2, SecurityQuestion3=@SecurityQuestion3, SecurityAnswer3=@SecurityAnswer3, Username=@Username, Password=@Password, IsDeleted=@IsDeleted WHERE UserId = @UserId", new Dictionary<string, object>
	        {
	            {"@UserRoleId", UserRoleId},
	            {"@Identity", Identity},
	            {"@Name", Name},
	            {"@Surname", Surname},
	            {"@Email", Email},
	            {"@Country", Country},
	            {"@Province", Province},
	            {"@DateOfBirth", DateOfBirth},
	            {"@IsSent", IsSent},
	            {"@AllowMarketing", AllowMarketing},
	            {"@Purchased", Purchased},
	            {"@ForgotPassword", ForgotPassword},
	            {"@DataSent", DataSent},
	            {"@SecurityQuestion1", SecurityQuestion1},
	            {"@SecurityAnswer1", SecurityAnswer1},
	            {"@SecurityQuestion2", SecurityQuestion2},
	            {"@SecurityAnswer2", SecurityAnswer2},
	            {"@SecurityQuestion3", SecurityQuestion3},
	            {"@SecurityAnswer3", SecurityAnswer3},
	            {"@Username", Username},
	            {"@Password", Password},
	            {"@IsDeleted", IsDeleted},
	            {"@UserId", UserId}
	        });
	    }

	    /// <summary>
	    /// Appends SELECT last_insert_rowid() to the insert, so one call both writes the row and
	    /// returns its new id.
	    /// </summary>
	    public bool Insert()
	    {
	        var o = DataHandler.CallSqlScalar("INSERT INTO SystemUser ([UserRoleId],[Identity],[Name],[Surname],[Email],[Country],[Province],[DateOfBirth],[IsSent],[AllowMarketing],[Purchased],[ForgotPassword],[DataSent],[SecurityQuestion1],[SecurityAnswer1],[SecurityQuestion2],[SecurityAnswer2],[SecurityQuestion3],[SecurityAnswer3],[Username],[Password]) VALUES (@UserRoleId,@Identity,@Name,@Surname,@Email,@Country,@Province,@DateOfBirth,@IsSent,@AllowMarketing,@Purchased,@ForgotPassword,@DataSent,@SecurityQuestion1,@SecurityAnswer1,@SecurityQuestion2,@SecurityAnswer2,@SecurityQuestion3,@SecurityAnswer3,@Username,@Password); SELECT last_insert_rowid()", new Dictionary<string, object>
	        {
	            {"@UserRoleId", UserRoleId},
	            {"@Identity", Identity},
	            {"@Name", Name},
	            {"@Surname", Surname},
	            {"@Email", Email},
	            {"@Country", Country},
	            {"@Province", Province},
	            {"@DateOfBirth", DateOfBirth},
	            {"@IsSent", IsSent},
	            {"@AllowMarketing", AllowMarketing},
	            {"@Purchased", Purchased},
	            {"@ForgotPassword", ForgotPassword},
	            {"@DataSent", DataSent},
	            {"@SecurityQuestion1", SecurityQuestion1},
	            {"@SecurityAnswer1", SecurityAnswer1},
	            {"@SecurityQuestion2", SecurityQuestion2},
	            {"@SecurityAnswer2", SecurityAnswer2},
	            {"@SecurityQuestion3", SecurityQuestion3},
	            {"@SecurityAnswer3", SecurityAnswer3},
	            {"@Username", Username},
	            {"@Password", Password},
	            {"@IsDeleted", IsDeleted}
	        });

	        // If no id comes back, UserId keeps its previous value and the method returns false.
	        if (o == null)
	            return false;

	        // Unboxes the 64-bit id first, because a direct (int) unbox of a boxed long throws
	        // InvalidCastException.
	        UserId = (int) (long) o;

	        return true;
	    }

	    /// <summary>
	    /// Deletes only this SystemUser row and touches no device rows, whereas
	    /// DeviceAbstract.Delete also removes the user.
	    /// </summary>
	    public bool Delete()
	    {
	        var a = DataHandler.CallSqlText("DELETE FROM SystemUser WHERE [UserId] = @UserId", new Dictionary<string, object>
	        {
	            {"@UserId", UserId}
	        });

	        if (a)
	        {
	            // Marks this instance as deleted in memory, and only when the delete reports
	            // success.
	            IsDeleted = true;
	        }

	        return a;
	    }
	}
}
