using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Keeps what a sign-in needs while the directory server cannot be reached: the server's address, its local
    /// (emergency) users and the site certificate, in one file under <see cref="CacheFolderPath"/>.
    /// </summary>
    [ComVisible(false)]
    public class FaultToleranceCacheManager
    {
        private const string CacheFileName = "FenvavelCache.xml";
        private static string sCacheFolderPath;
        private readonly object mSync = new object();

        [DataContract(Name = "FenvavelCache", Namespace = "Cognex.InSight.UserAccess.Internal")]
        private class CacheContents
        {
            [DataMember] public string Server;
            [DataMember] public List<FenvavelLocalUser> LocalUsers = new List<FenvavelLocalUser>();
            [DataMember] public byte[] Certificate;
        }

        /// <summary>The folder of the cache file; the user's local application data folder unless set.</summary>
        public static string CacheFolderPath
        {
            get { return sCacheFolderPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Cognex", "In-Sight"); }
            set { sCacheFolderPath = value; }
        }

        private static string CacheFile
        {
            get { return Path.Combine(CacheFolderPath, CacheFileName); }
        }

        /// <summary>Whether a cache has been written.</summary>
        public bool CacheFileExists
        {
            get { return File.Exists(CacheFile); }
        }

        /// <summary>The directory server whose data is cached, or null.</summary>
        public Uri FenvavelServer
        {
            get
            {
                CacheContents contents = Read();
                return contents == null || contents.Server == null ? null : new Uri(contents.Server);
            }
        }

        /// <summary>Caches the server and its local users read through a signed-in connection; a certificate cached for the same server is kept.</summary>
        internal void CacheData(FenvavelAccess access)
        {
            lock (mSync)
            {
                CacheContents old = Read();
                var contents = new CacheContents { Server = access.LDAPHost.ToString(), LocalUsers = FenvavelLocalUser.GetLdapLocalUsers(access) };
                if (old != null && old.Server == contents.Server)
                    contents.Certificate = old.Certificate;
                Write(contents);
            }
        }

        /// <summary>Caches the site certificate of the cached server.</summary>
        internal void CacheCertificate(X509Certificate2 certificate)
        {
            lock (mSync)
            {
                CacheContents contents = Read() ?? new CacheContents();
                contents.Certificate = certificate == null ? null : certificate.RawData;
                Write(contents);
            }
        }

        /// <summary>The cached local users, ready to sign in.</summary>
        internal List<ISolmetorConnectedUser> GetCachedLocalUsers()
        {
            CacheContents contents = ReadOrThrow();
            var users = new List<ISolmetorConnectedUser>();
            foreach (FenvavelLocalUser user in contents.LocalUsers ?? new List<FenvavelLocalUser>())
            {
                user.InitLocalUser();
                users.Add(user);
            }
            return users;
        }

        /// <summary>The cached site certificate; throws when none is cached.</summary>
        internal X509Certificate2 GetCachedCertificate()
        {
            CacheContents contents = ReadOrThrow();
            if (contents.Certificate == null)
                throw new SolmetorFenvavelFaultToleranceCacheException(Cognex.InSight.Resources.InSight.FENVAVELLocalUserCacheNotFoundMessage);
            return new X509Certificate2(contents.Certificate);
        }

        private CacheContents ReadOrThrow()
        {
            CacheContents contents = Read();
            if (contents == null)
                throw new SolmetorFenvavelFaultToleranceCacheException(Cognex.InSight.Resources.InSight.FENVAVELLocalUserCacheNotFoundMessage);
            return contents;
        }

        private CacheContents Read()
        {
            if (!CacheFileExists)
                return null;
            try
            {
                using (FileStream stream = File.OpenRead(CacheFile))
                    return (CacheContents)Serializer.ReadObject(stream);
            }
            catch (Exception ex) when (ex is SerializationException || ex is IOException)
            {
                throw new SolmetorFenvavelFaultToleranceCacheException(Cognex.InSight.Resources.InSight.FENVAVELLocalUserCacheNotFoundMessage, ex);
            }
        }

        /// <summary>Keeps object references: a privilege links to its parent and its sub-privileges.</summary>
        private static DataContractSerializer Serializer
        {
            get { return new DataContractSerializer(typeof(CacheContents), null, int.MaxValue, false, true, null); }
        }

        private static void Write(CacheContents contents)
        {
            Directory.CreateDirectory(CacheFolderPath);
            using (FileStream stream = File.Create(CacheFile))
                Serializer.WriteObject(stream, contents);
        }
    }
}
