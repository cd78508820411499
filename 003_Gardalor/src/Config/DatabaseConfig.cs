/*
 * Connection settings stored once by the constructor and exposed through get-only properties.
 * Every value, including null, is kept exactly as given.
 */
using System;

namespace Gardalor.Config
{
    public class DatabaseConfig
    {
        public DatabaseConfig(String ip, Int32 port, String user, String password)
        {
            Ip = ip;
            Port = port;
            User = user;
            Password = password;
        }

        public String Ip { get; }

        public Int32 Port { get; }

        public String User { get; }

        public String Password { get; }
    }
}
