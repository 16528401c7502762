/*
 * Hands out typed REST client proxies for the directory server's services, one per service
 * interface. Each property builds its proxy on first access and caches it. The proxy's address is
 * the base address plus a fixed path. Every proxy shares one endpoint behavior that runs
 * ClientMessageInspector on each request and reply.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using ServiceBase.ConnectionLayer;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    public class FENVAVELClient : IControlServiceClient
    {
        /// <summary>
        /// Joined to paths that already start with "/" by plain string concatenation. A base ending
        /// in "/" therefore produces a double slash, such as base + "/Users" becoming ".../" +
        /// "/Users".
        /// </summary>
        private readonly string _baseAddress;
        private readonly WebHttpBehavior _behavior;

        private ISession _sessionProxy;
        private IUsers _usersProxy;
        private ILocalUsers _localUsersProxy;
        private IUserLevels _userLevelsProxy;
        private IPrivileges _privilegesProxy;
        private IDevices _devicesProxy;
        private IDeviceGroups _deviceGroupsProxy;
        private IProducts _productsProxy;
        private ILicensed _licenseProxy;
        private IUserImporter _userImporterProxy;
        private IServiceConfigurator _serviceConfigurator;
        private ISecurity _securityManager;

        public FENVAVELClient(string baseAddress)
        {
            _baseAddress = baseAddress;
            // One behavior instance, and so one inspector, is reused for every endpoint this
            // client creates.
            _behavior = new CustomWebHttpBehavior(new ClientMessageInspector());
        }

        public ISession Session
        {
            // The ?? pattern builds the proxy on the first get and returns the same channel on
            // every later get. The other service properties follow the same pattern.
            get { return _sessionProxy ?? (_sessionProxy = CreateProxy<ISession>("/Session")); }
        }

        public IUsers Users
        {
            get { return _usersProxy ?? (_usersProxy = CreateProxy<IUsers>("/Users")); }
        }

        public ILocalUsers LocalUsers
        {
            get { return _localUsersProxy ?? (_localUsersProxy = CreateProxy<ILocalUsers>("/LocalUsers")); }
        }

        public IUserLevels UserLevels
        {
            get { return _userLevelsProxy ?? (_userLevelsProxy = CreateProxy<IUserLevels>("/UserLevels")); }
        }

        public ILicensed Licensed
        {
            get { return _licenseProxy ?? (_licenseProxy = CreateProxy<ILicensed>("/Licensed")); }
        }

        public IPrivileges Privileges
        {
            get { return _privilegesProxy ?? (_privilegesProxy = CreateProxy<IPrivileges>("/Privileges")); }
        }

        public IDevices Devices
        {
            get { return _devicesProxy ?? (_devicesProxy = CreateProxy<IDevices>("/Devices")); }
        }

        public IDeviceGroups DeviceGroups
        {
            get { return _deviceGroupsProxy ?? (_deviceGroupsProxy = CreateProxy<IDeviceGroups>("/DeviceGroups")); }
        }

        public IProducts Products
        {
            get { return _productsProxy ?? (_productsProxy = CreateProxy<IProducts>("/Products")); }
        }

        public IServiceConfigurator ServiceConfigurator
        {
            get { return _serviceConfigurator ?? (_serviceConfigurator = CreateProxy<IServiceConfigurator>("/ServiceConfigurator")); }
        }

        public IUserImporter UserImporter
        {
            // The endpoint path here is "/UserImport", not the property name.
            get { return _userImporterProxy ?? (_userImporterProxy = CreateProxy<IUserImporter>("/UserImport")); }
        }

        public ISecurity Security
        {
            get { return _securityManager ?? (_securityManager = CreateProxy<ISecurity>("/Security")); }
        }


        /// <summary>
        /// Each proxy gets its own channel factory. The factory lives until the channel closes, at
        /// which point the Closed handler closes it too.
        /// </summary>
        private T CreateProxy<T>(string endPoint) where T : class
        {
            var channelFactory = new WebChannelFactory<T>(new Uri(_baseAddress + endPoint));
            // The behavior must be added before CreateChannel, because creating the channel opens
            // the factory and endpoint behaviors cannot change once it is open.
            channelFactory.Endpoint.Behaviors.Add(_behavior);
            T proxy = channelFactory.CreateChannel();
            ((System.ServiceModel.IClientChannel)proxy).Closed += (sender, args) =>
            {
                channelFactory.Close();
            };
            return proxy;
        }
    }
}
