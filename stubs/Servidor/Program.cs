// Stand-in de IIS y del WCF de .NET Framework: abre ConsultaSunat con Mono, segun el
// system.serviceModel de src/Web.config, junto con el stand-in de los proveedores, y suple lo que
// el WCF de Mono 6.8 no hace: esperar las operaciones Task<T> y leer un cuerpo JSON WrappedRequest.
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using WCFSunat;

namespace Servidor
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Proveedores.Iniciar(args.Length > 0 ? args[0] : null);
            ServiceHost host = AbrirServicio();
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                Console.WriteLine(endpoint.Binding.Name + ": " + endpoint.Address);
            Console.WriteLine("Proveedores: " + Proveedores.Prefijo);
            Thread.Sleep(Timeout.Infinite);
        }

        public static ServiceHost AbrirServicio()
        {
            ServiceHost host = new ServiceHost(typeof(ConsultaSunat));
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                foreach (OperationDescription operacion in endpoint.Contract.Operations.Where(EsTarea))
                    operacion.Messages[1].Body.ReturnValue.Type = operacion.SyncMethod.ReturnType.GetGenericArguments()[0];
                endpoint.Behaviors.Add(new ArregloMono());
            }
            host.Open();
            return host;
        }

        private static bool EsTarea(OperationDescription operacion)
        {
            return typeof(Task).IsAssignableFrom(operacion.SyncMethod.ReturnType);
        }

        private class ArregloMono : IEndpointBehavior
        {
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                foreach (DispatchOperation operacion in endpointDispatcher.DispatchRuntime.Operations)
                {
                    OperationDescription descripcion = endpoint.Contract.Operations.Find(operacion.Name);
                    if (EsTarea(descripcion))
                        operacion.Invoker = new InvocadorTarea(operacion.Invoker);
                    WebInvokeAttribute web = descripcion.Behaviors.Find<WebInvokeAttribute>();
                    if (endpoint.Behaviors.Find<WebHttpBehavior>() != null && web != null && web.BodyStyle == WebMessageBodyStyle.WrappedRequest)
                        operacion.Formatter = new FormateadorEnvuelto(operacion.Formatter, descripcion.Messages[0].Body.Parts);
                }
            }

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

            public void Validate(ServiceEndpoint endpoint) { }
        }

        // Devuelve el Result de la tarea en lugar de la tarea misma.
        private class InvocadorTarea : IOperationInvoker
        {
            private readonly IOperationInvoker original;

            public InvocadorTarea(IOperationInvoker original)
            {
                this.original = original;
            }

            public bool IsSynchronous => true;

            public object[] AllocateInputs() => original.AllocateInputs();

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                object tarea = original.Invoke(instance, inputs, out outputs);
                // Blocks on Result until the task ends, so the request thread waits on the
                // provider call. WCF on .NET Framework instead completes Task operations
                // asynchronously. A faulted task throws AggregateException here.
                return tarea.GetType().GetProperty("Result").GetValue(tarea);
            }

            /// <summary>
            /// These throw, but because IsSynchronous is true the dispatcher calls only Invoke.
            /// </summary>
            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) => throw new NotSupportedException();

            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) => throw new NotSupportedException();
        }

        // Lee cada elemento hijo del objeto JSON envolvente por el nombre de su parte; la respuesta
        // sigue por el formateador original.
        private class FormateadorEnvuelto : IDispatchMessageFormatter
        {
            private readonly IDispatchMessageFormatter original;
            private readonly MessagePartDescriptionCollection partes;

            public FormateadorEnvuelto(IDispatchMessageFormatter original, MessagePartDescriptionCollection partes)
            {
                this.original = original;
                this.partes = partes;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                XmlDictionaryReader lector = message.GetReaderAtBodyContents();
                lector.ReadStartElement();
                while (lector.IsStartElement())
                {
                    MessagePartDescription parte = partes.FirstOrDefault(p => p.Name == lector.LocalName);
                    if (parte == null)
                        lector.Skip();
                    else
                        parameters[parte.Index] = new DataContractJsonSerializer(parte.Type).ReadObject(lector, false);
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return original.SerializeReply(messageVersion, parameters, result);
            }
        }
    }
}
