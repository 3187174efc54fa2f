// Stand-in de los proveedores externos que este entorno no alcanza: la API de consultas de RUC y
// DNI y las fuentes del tipo de cambio de la SUNAT y de la SBS. Escucha en http://127.0.0.1:8734/
// y contesta buscando lo pedido en un archivo JSON (por omision datos.json, junto a este archivo).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public static class Proveedores
    {
        public const string Prefijo = "http://127.0.0.1:8734/";

        public static HttpListener Iniciar(string rutaDatos)
        {
            JObject datos = JObject.Parse(File.ReadAllText(rutaDatos ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos.json"), Encoding.UTF8));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Prefijo);
            listener.Start();
            listener.BeginGetContext(Atender, Tuple.Create(listener, datos));
            return listener;
        }

        private static void Atender(IAsyncResult ar)
        {
            var estado = (Tuple<HttpListener, JObject>)ar.AsyncState;
            HttpListenerContext contexto = estado.Item1.EndGetContext(ar);
            estado.Item1.BeginGetContext(Atender, estado);

            string[] partes = contexto.Request.Url.AbsolutePath.Trim('/').Split('/');
            string token = contexto.Request.QueryString["token"];
            int codigo = 200;
            JToken respuesta = null;
            if ((partes[0] == "ruc" || partes[0] == "dni") && string.IsNullOrEmpty(token))
                codigo = 401;
            else if (partes[0] == "ruc" && partes.Length == 2)
                respuesta = Buscar(estado.Item2, "ruc", "ruc", partes[1]);
            else if (partes[0] == "dni" && partes.Length == 2)
            {
                JToken persona = Buscar(estado.Item2, "dni", "num_doc", partes[1]);
                respuesta = new JObject
                {
                    ["ok"] = true,
                    ["response"] = persona == null
                        ? new JObject { ["success"] = false, ["message"] = "No se encontro el DNI " + partes[1] + "." }
                        : new JObject { ["success"] = true, ["message"] = "Consulta exitosa.", ["data"] = persona }
                };
            }
            else if (partes[0] == "tipocambio" && partes.Length == 2)
            {
                JToken fila = Buscar(estado.Item2, partes[1], "fecha", contexto.Request.QueryString["fecha"]);
                if (fila != null)
                    respuesta = new JObject { ["compra"] = fila["compra"], ["venta"] = fila["venta"] };
            }
            if (codigo == 200 && respuesta == null)
                codigo = 404;

            byte[] cuerpo = Encoding.UTF8.GetBytes(respuesta != null ? respuesta.ToString() : "");
            contexto.Response.StatusCode = codigo;
            contexto.Response.ContentType = "application/json; charset=utf-8";
            contexto.Response.ContentLength64 = cuerpo.Length;
            contexto.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
            contexto.Response.Close();
        }

        private static JToken Buscar(JObject datos, string lista, string clave, string valor)
        {
            JArray filas = datos[lista] as JArray;
            return filas?.FirstOrDefault(f => (string)f[clave] == valor);
        }
    }
}
