/*
 * Manages login users for a WinForms app. It validates credentials and user records, checks
 * rights, and passes saves, updates, deletes and lookups to LoginUserDataAccess, showing localized
 * message boxes for every refusal. Static members share one data-access object and resource
 * manager. Instance members share _IsNewUser, which Save and Update set before calling
 * ValidateUserInformation so that the user-name uniqueness check runs only when it is needed.
 * UpdateSoftIdOfUserOwnedSoftIds renames soft IDs held by users, and VersionUpdate applies two
 * such renames for one version.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.Login
{
	public class LoginUserManager
	{
		#region Private members
        /// <summary>
        /// Read by ValidateUserInformation to decide whether the user name must be checked for
        /// uniqueness. Save and Update each assign it before validating, so its value reflects the
        /// last of those calls.
        /// </summary>
        private bool _IsNewUser = true;
        /// <summary>
        /// Static, so this and the data-access field are shared by every instance and by the static
        /// members.
        /// </summary>
        private static ResourceManager _ResManager = new ResourceManager("RentaZo.Login.LoginStrings", Assembly.GetExecutingAssembly());
        private static LoginUserDataAccess _daLoginUser = new LoginUserDataAccess();
        #endregion

        #region Public Functions
        public enum UserRights
        { Read, Write, Admin }

        /// <summary>
        /// Creates the login tables, then seeds a default user that is active, admin and has write
        /// rights. The seed goes through Save, so it is validated and refused with a message if its
        /// user name already exists. The method still returns true in that case, because the Save
        /// result is ignored.
        /// </summary>
        public bool InitializeLoginUser()
		{
			try
			{
				_daLoginUser.CreateDatabaseObjects();
				SaveLoginUser("kmus", "kmus", "kmus", true, true, true);
				return true;
			}
			catch(Exception e)
			{ 
				throw e;
			}
		}      

        /// <summary>
        /// An inactive user is refused with its own message before any right is checked. Otherwise
        /// only the one flag matching RequiredRight is tested, so Admin needs IsAdmin alone and not
        /// write rights. A missing right of any kind shows the same message.
        /// </summary>
        public static bool AllowToProceed(LoginUser CurrentUser, LoginUserManager.UserRights RequiredRight)
        {
            bool Ret = true;
            if(!CurrentUser.IsActive)
            {
                MessageBox.Show(_ResManager.GetString("String9", BLShared.CurrentUICulture), _ResManager.GetString("String10", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Ret = false;
            }
            if(Ret)
            {
                if(RequiredRight == UserRights.Read)
                {
                    if(!CurrentUser.HasReadRights)
                    {
                        Ret = false;
                    }
                }
                else if (RequiredRight == UserRights.Write)
                {
                    if (!CurrentUser.HasWriteRights)
                    {
                        Ret = false;
                    }
                }
                else if (RequiredRight == UserRights.Admin)
                {
                    if (!CurrentUser.IsAdmin)
                    {
                        Ret = false;
                    }
                }
                if (!Ret)
                {
                    MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }            
            return Ret;
        }
		#endregion

        #region LoginUser List Related Functions
        /// <summary>
        /// List.Find returns the first user whose UserID equals the given one, or null when none
        /// match or the list is empty.
        /// </summary>
        public static LoginUser FindLoginUser(List<LoginUser> UserList, int UserID)    
        {
            LoginUser mLoginUser = UserList.Find(_lUser => _lUser.UserID == UserID);
            return mLoginUser;
        }
        #endregion

        #region Login Validation Functions
        /// <summary>
        /// The character check runs before the database is queried. Input that fails SpamFree shows
        /// a warning and returns false without a lookup.
        /// </summary>
        public static bool ValidateLoginInformation(string UserName, string Password)
        {
            if (SpamFree(UserName, Password))
            {
                return _daLoginUser.LoginUserExists(UserName, Password);
            }
            else
            {
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }     
        }

        public static LoginUser RetrieveLoginUser(string UserName, string Password)
        {
            return _daLoginUser.RetrieveLoginUser(UserName, Password);
        }

        /// <summary>
        /// Returns false if either string contains any character from InValidChar. For example, a
        /// user name with a dot or a password with a slash is rejected, while letters, digits,
        /// spaces, underscores and hyphens pass. A null argument throws, because IndexOfAny is
        /// called on it.
        /// </summary>
        private static bool SpamFree(string UserName, string Password)
		{
			string InValidChar = "!@#$%^&*+:|?<>'()[]{}~`,/\\.";
			char[] ArInValidChar = InValidChar.ToCharArray();

			if(UserName.IndexOfAny(ArInValidChar) >= 0 || Password.IndexOfAny(ArInValidChar) >= 0)
			{
				return false;
			}

			return true;
		}
        #endregion

        #region Save / Update Related Functions
        /// <summary>
        /// The field checks form an else-if chain, so only the first problem is reported, in this
        /// order: empty display name, empty user name, empty password, invalid characters. The
        /// equality tests catch only empty strings, not null.
        /// </summary>
        private bool ValidateUserInformation(LoginUser CurrentUser)
		{
            bool Ret = true;
            if (CurrentUser.UserDisplayName == string.Empty)
			{
				MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Ret = false;
			}
			else if (CurrentUser.UserName == string.Empty)
			{
				MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Ret = false;
			}
			else if (CurrentUser.Password == string.Empty)
			{
				MessageBox.Show(_ResManager.GetString("String17", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Ret = false;
			}
            else if (!SpamFree(CurrentUser.UserName, CurrentUser.Password))
			{
				MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Ret = false;
			}
            
            #region Valid Username
            // Runs only for new or renamed users and only after the field checks pass.
            if(_IsNewUser)
			{
                if(Ret)
				{
                    if (_daLoginUser.UserNameExists(CurrentUser.UserName))
					{
						MessageBox.Show(_ResManager.GetString("String19", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ret = false;
					}
				}
			}
            #endregion

            return Ret;
		}

		/// <summary>
		/// Forces _IsNewUser to true, so every new user is checked for a unique name whatever an
		/// earlier Update left in the field.
		/// </summary>
		private bool Save(LoginUser CurrentUser)
		{
			_IsNewUser = true;
			if(ValidateUserInformation(CurrentUser))
			{
                if (_daLoginUser.SaveLoginUser(CurrentUser))
				{
					return true;
				} 
				else
				{
					return false;
				}
			} 
			else
			{
				return false;
			}			
		}

		private bool Update(LoginUser CurrentUser)
		{
			// Set before validation so the name check runs only for a changed user name; an
			// existing user is not rejected for its own.
			LoginUser StoredUser = _daLoginUser.RetrieveLoginUser(Convert.ToInt32(CurrentUser.UserID));
			// When no stored user is found for the ID, the flag ends up false and no name check
			// runs.
			_IsNewUser = StoredUser != null && StoredUser.UserName != CurrentUser.UserName;
			if (ValidateUserInformation(CurrentUser))
			{
                if (_daLoginUser.UpdateLoginUser(CurrentUser))
				{
					return true;
				} 
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks run in order: empty original, then empty re-entry, then an exact, case-sensitive
		/// match. The first two return at once. For example, "Abc" and "abc" show the mismatch
		/// warning and return false.
		/// </summary>
		public bool VerifyConfirmedPassword(string OriginalPassword, string ReEnteredPassword)
		{
            bool Ret = true;
            if (OriginalPassword == string.Empty)
			{
				MessageBox.Show(_ResManager.GetString("String17", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (ReEnteredPassword == string.Empty)
			{
				MessageBox.Show(_ResManager.GetString("String20", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (!OriginalPassword.Equals(ReEnteredPassword))
			{
				MessageBox.Show(_ResManager.GetString("String21", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Ret = false;
			}
            return Ret;
		}

        /// <summary>
        /// Builds a LoginUser from the arguments. Read rights are always granted, and IsWrite sets
        /// only write rights. No UserID is set on the new object.
        /// </summary>
        public bool SaveLoginUser(string DisplayName, string UserName, string Password, bool IsActive, bool IsAdmin, bool IsWrite)
		{
			LoginUser CurrentUser = new LoginUser();

			CurrentUser.UserDisplayName = DisplayName;
			CurrentUser.UserName = UserName;
			CurrentUser.Password = Password;
			CurrentUser.IsActive = IsActive;
			CurrentUser.IsAdmin = IsAdmin;
			CurrentUser.HasReadRights = true;
			CurrentUser.HasWriteRights = IsWrite;
            return Save(CurrentUser);
		}
        public bool SaveLoginUser(LoginUser CurrentUser)
        {
            return Save(CurrentUser);
        }
		/// <summary>
		/// Uses the same field mapping as SaveLoginUser, plus the UserID, which Update uses to load
		/// the stored record for the user-name comparison.
		/// </summary>
		public bool UpdateLoginUser(int? UserID, string DisplayName, string UserName
			, string Password, bool IsActive, bool IsAdmin, bool IsWrite)
		{
			LoginUser CurrentUser = new LoginUser();

			CurrentUser.UserID = UserID;
			CurrentUser.UserDisplayName = DisplayName;
			CurrentUser.UserName = UserName;
			CurrentUser.Password = Password;
			CurrentUser.IsActive = IsActive;
			CurrentUser.IsAdmin = IsAdmin;
			CurrentUser.HasReadRights = true;
			CurrentUser.HasWriteRights = IsWrite;
            return Update(CurrentUser);
		}
        public bool UpdateLoginUser(LoginUser CurrentUser)
        {
            return Update(CurrentUser);
        }

        /// <summary>
        /// The account in BLShared.CurrentUser cannot delete itself. Any other delete needs a Yes
        /// in the confirmation box, and the success message appears only when the data layer
        /// reports success.
        /// </summary>
        public bool DeleteUser(int UserID)
        {
            if(BLShared.CurrentUser.UserID == UserID)
            {
                MessageBox.Show(_ResManager.GetString("String26", BLShared.CurrentUICulture), _ResManager.GetString("String27", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (MessageBox.Show(_ResManager.GetString("String22", BLShared.CurrentUICulture), _ResManager.GetString("String23", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (_daLoginUser.DeleteLoginUser(UserID))
                {
                    MessageBox.Show(_ResManager.GetString("String24", BLShared.CurrentUICulture), _ResManager.GetString("String25", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Retrieve Functions
        public LoginUser RetrieveLoginUser(int UserID)
		{
            return _daLoginUser.RetrieveLoginUser(UserID);
		}

        /// <summary>
        /// Passes false, so the system user is left out.
        /// </summary>
        public List<LoginUser> RetrieveAllLoginUsers()
        {
            return RetrieveAllLoginUsers(false);
        }
        public List<LoginUser> RetrieveAllLoginUsers(bool WithSystemUser)
		{
            return _daLoginUser.RetrieveAllLoginUsers(WithSystemUser);
		}

        /// <summary>
        /// The boolean passed to UserOwnedSoftIDs selects the basic list (false) or the extended
        /// list (true).
        /// </summary>
        public List<string> UserOwnedBasicSensorSoftIDs(int UserID)
		{
            return _daLoginUser.UserOwnedSoftIDs(UserID, false);
		}

        public List<string> UserOwnedExtendedSensorSoftIDs(int UserID)
		{
            return _daLoginUser.UserOwnedSoftIDs(UserID, true);
		}

        public bool SaveUserOwnedSoftIDs(int UserID, List<string> BasicSoftIds, List<string> ExtSoftIds)
		{
            return _daLoginUser.SaveUserOwnedSoftIDs(UserID, BasicSoftIds, ExtSoftIds);
		}

        public bool IsUserOwnedSoftIDsExists(int UserID)
        {
            return _daLoginUser.IsUserOwnedSoftIDsExists(UserID);
        }
        #endregion

        /// <summary>
        /// Loads every user, including the system user, and replaces each exact occurrence of
        /// softIdToChange in that user's basic and extended lists. Both lists are saved together,
        /// and only for users where at least one replacement happened. For example, renaming "X" to
        /// "Y" turns a basic list ["X", "A"] into ["Y", "A"] and saves it. UserID.Value throws if a
        /// retrieved user has no ID.
        /// </summary>
        public void UpdateSoftIdOfUserOwnedSoftIds(string softIdToChange, string  newSoftId)
        {
            List<LoginUser> loginUsers = RetrieveAllLoginUsers(true);
            for (int i = 0; i < loginUsers.Count; i++)
            {
                bool updateOccured = false;
                List<string> basicSensors = UserOwnedBasicSensorSoftIDs(loginUsers[i].UserID.Value);
                for(int j=0; j < basicSensors.Count; j++)
                {
                    if(basicSensors[j] == softIdToChange)
                    {
                        basicSensors[j] = newSoftId;
                        updateOccured = true;
                    }
                }
                List<string> extSensors = UserOwnedExtendedSensorSoftIDs(loginUsers[i].UserID.Value);
                for (int j = 0; j < extSensors.Count; j++)
                {
                    if (extSensors[j] == softIdToChange)
                    {
                        extSensors[j] = newSoftId;
                        updateOccured = true;
                    }
                }
                if (updateOccured)
                {
                    SaveUserOwnedSoftIDs(loginUsers[i].UserID.Value, basicSensors, extSensors);
                }                
            }
            
        }

        /// <summary>
        /// Acts only for the one listed version value. The two renames run in sequence, and each
        /// reloads and resaves every affected user's lists.
        /// </summary>
        public void VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            if (CurrentVersion == BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17)
            {
                UpdateSoftIdOfUserOwnedSoftIds("0x0D01", "0x0E01");
                UpdateSoftIdOfUserOwnedSoftIds("0x0D02", "0x0E02");
            }
        }
        
	}
}
