/// <summary>
/// Supplies a user type carrying user_id, device_uuid and a nested inherit.password, all strings
/// that start null.
/// </summary>
public class CPostInheritSetPassword : CPostBase<CPostInheritSetPassword.CPostUser>
{
    public class CPostUser : CPostBaseUser
    {
        public string user_id;
        public string device_uuid;

        public CPostInherit inherit = new CPostInherit();

        public class CPostInherit
        {
            public string password;
        }
    }
}
