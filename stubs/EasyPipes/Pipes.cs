// Stands in for EasyPipes: a Server serves objects by the interface they were registered as on a named pipe, and a
// Client's proxy of that interface calls them from another process. A call travels as the interface's and the method's
// names, then its arguments (and back, its result or the error it threw) as DataContract XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;

namespace EasyPipes
{
    static class Wire
    {
        public static string Write(object value, IEnumerable<Type> types)
        {
            var serializer = new DataContractSerializer(typeof(object), types.Where(t => t != typeof(void)).Distinct());
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text))
            {
                serializer.WriteObject(writer, value);
            }
            return text.ToString();
        }

        public static object Read(string xml, IEnumerable<Type> types)
        {
            var serializer = new DataContractSerializer(typeof(object), types.Where(t => t != typeof(void)).Distinct());
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return serializer.ReadObject(reader);
            }
        }

        public static Type[] Types(MethodInfo method)
        {
            return method.GetParameters().Select(p => p.ParameterType).Concat(new[] { method.ReturnType, typeof(object[]) }).ToArray();
        }
    }

    public class Server
    {
        readonly string pipeName;
        readonly Dictionary<string, (Type Type, object Instance)> services = new Dictionary<string, (Type, object)>();
        readonly List<NamedPipeServerStream> open = new List<NamedPipeServerStream>();
        volatile bool running;
        Thread listener;

        public Server(string pipeName)
        {
            this.pipeName = pipeName;
        }

        public void RegisterService<T>(T instance)
        {
            services[typeof(T).FullName] = (typeof(T), instance);
        }

        public void Start()
        {
            running = true;
            listener = new Thread(Listen) { IsBackground = true, Name = "Pipe server " + pipeName };
            listener.Start();
        }

        public void Stop()
        {
            if (!running)
            {
                return;
            }
            running = false;
            try
            {
                // Wakes the listener, which finds that it is stopped.
                using (var wake = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                {
                    wake.Connect(1000);
                }
            }
            catch (Exception)
            {
            }
            lock (open)
            {
                open.ForEach(p => p.Dispose());
                open.Clear();
            }
        }

        void Listen()
        {
            while (running)
            {
                var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                pipe.WaitForConnection();
                if (!running)
                {
                    pipe.Dispose();
                    return;
                }
                lock (open)
                {
                    open.Add(pipe);
                }
                new Thread(() => Serve(pipe)) { IsBackground = true }.Start();
            }
        }

        void Serve(NamedPipeServerStream pipe)
        {
            try
            {
                var reader = new BinaryReader(pipe, Encoding.UTF8);
                var writer = new BinaryWriter(pipe, Encoding.UTF8);
                while (running)
                {
                    string service = reader.ReadString();
                    string methodName = reader.ReadString();
                    string arguments = reader.ReadString();
                    MethodInfo method = null;
                    try
                    {
                        if (!services.TryGetValue(service, out var entry))
                        {
                            throw new InvalidOperationException("No service " + service + " on pipe " + pipeName);
                        }
                        method = entry.Type.GetMethod(methodName) ?? entry.Type.GetInterfaces().Select(i => i.GetMethod(methodName)).First(m => m != null);
                        var args = (object[])Wire.Read(arguments, Wire.Types(method));
                        object result = method.Invoke(entry.Instance, args);
                        string xml = Wire.Write(result, Wire.Types(method));
                        writer.Write(true);
                        writer.Write(xml);
                    }
                    catch (Exception e)
                    {
                        writer.Write(false);
                        writer.Write((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
                    }
                    writer.Flush();
                }
            }
            catch (Exception)
            {
                // The client went away.
            }
            finally
            {
                lock (open)
                {
                    open.Remove(pipe);
                }
                pipe.Dispose();
            }
        }
    }

    public class Client
    {
        readonly string pipeName;
        readonly object gate = new object();
        NamedPipeClientStream pipe;
        BinaryReader reader;
        BinaryWriter writer;

        public Client(string pipeName)
        {
            this.pipeName = pipeName;
        }

        public T GetServiceProxy<T>()
        {
            return (T)new ServiceProxy(typeof(T), this).GetTransparentProxy();
        }

        /// <summary>Connects to the server's pipe, waiting for it up to five seconds; false when no server answers.</summary>
        public bool Connect(bool keepalive = true)
        {
            lock (gate)
            {
                if (pipe != null && pipe.IsConnected)
                {
                    return true;
                }
                var stream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                try
                {
                    stream.Connect(5000);
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                    stream.Dispose();
                    return false;
                }
                pipe = stream;
                reader = new BinaryReader(pipe, Encoding.UTF8);
                writer = new BinaryWriter(pipe, Encoding.UTF8);
                return true;
            }
        }

        public void Disconnect(bool sendCloseMessage = true)
        {
            lock (gate)
            {
                pipe?.Dispose();
                pipe = null;
            }
        }

        internal object Call(Type service, MethodInfo method, object[] args)
        {
            lock (gate)
            {
                if ((pipe == null || !pipe.IsConnected) && !Connect())
                {
                    throw new IOException("No server answers on pipe " + pipeName);
                }
                writer.Write(service.FullName);
                writer.Write(method.Name);
                writer.Write(Wire.Write(args, Wire.Types(method)));
                writer.Flush();
                bool ok = reader.ReadBoolean();
                string answer = reader.ReadString();
                if (!ok)
                {
                    throw new InvalidOperationException(answer);
                }
                return Wire.Read(answer, Wire.Types(method));
            }
        }

        sealed class ServiceProxy : RealProxy
        {
            readonly Type service;
            readonly Client client;

            public ServiceProxy(Type service, Client client) : base(service)
            {
                this.service = service;
                this.client = client;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                try
                {
                    object result = client.Call(service, (MethodInfo)call.MethodBase, call.InArgs);
                    return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
            }
        }
    }
}
