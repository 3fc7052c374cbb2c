/*
 * Holds a user's name and email and parses a list of users from JSON. CreateFromJson deserializes
 * into an untyped object graph and finds the availableUserInfo array. It turns each entry's email
 * and name into a UserDetails and uses an empty string for a missing key.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class UserDetails : IUserDetails
    {
        private string m_Email;
        private string m_Name;

        public string name { get { return m_Name; } set { m_Name = value; } }
        public string email { get { return m_Email; } set { m_Email = value; } }

        /// <summary>
        /// The email comes first and the name second.
        /// </summary>
        public UserDetails(string mail, string username)
        {
            m_Email = mail;
            m_Name = username;
        }

        public UserDetails()
        {

        }

        public static List<UserDetails> CreateFromJson(string json)
        {
            List<UserDetails> users = new List<UserDetails>();
            
            JavaScriptSerializer jss = new JavaScriptSerializer();
            Dictionary<string, object> d = jss.DeserializeObject(json) as Dictionary<string, object>;

            object oList = null;
            d.TryGetValue("availableUserInfo", out oList);

            // When the key is missing or its value is null, the method returns an empty list.
            if(oList == null)
            {
                return users;
            }

            object[] theList = (oList as object[]);
            
            // Each array element must be a JSON object, because the foreach casts every element to
            // a Dictionary.
            foreach(Dictionary<string, object> dict in theList)
            {
                object email = null;
                object userName = null;

                string theUserName = null;
                string theMail = null;

                dict.TryGetValue("email", out email);
                dict.TryGetValue("name",out userName);

                // For example, {"name":"x"} yields email "" and name "x". A value that is present
                // but not a string becomes null through the as cast.
                theMail = (email == null) ? string.Empty : email as string;
                theUserName = (userName == null) ? string.Empty : userName as string;

                users.Add(new UserDetails(theMail, theUserName));
            }

            return users;
        }
    }
}
