using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using WCFSunat.Clases;

namespace WCFSunat
{
    [ServiceContract]
    public interface IConsultaSunat
    {
        /// <summary>
        /// Only this operation declares a JSON POST route. The wrapped body is an object whose
        /// properties are named Token and RUC.
        /// WrappedRequest means the POST body must be a JSON object whose keys match the parameter
        /// names, e.g. {"Token":"…","RUC":"…"}. The response is sent bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "/Obvifen/ObtenerDatosRUC",
            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Task<ResultadoRUC> ObtenerDatosRUC(string Token, string RUC);

        /// <summary>
        /// This operation has no WebInvoke or WebGet, so its HTTP shape comes from the binding's
        /// defaults, unlike ObtenerDatosRUC.
        /// </summary>
        [OperationContract]
        Task<ResultadoDNI> ObtenerDatosDNI(string Token, string DNI);

        /// <summary>
        /// FechaStr is a plain string. Any date parsing happens in the implementation.
        /// </summary>
        [OperationContract]
        ResultadoTipoCambio ObtenerTipoCambioSUNAT(string FechaStr);

        [OperationContract]
        ResultadoTipoCambio ObtenerTipoCambioSBS(string FechaStr);
    }
}
