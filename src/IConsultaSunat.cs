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
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            UriTemplate = "/Obvifen/ObtenerDatosRUC",
            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Task<ResultadoRUC> ObtenerDatosRUC(string Token, string RUC);

        [OperationContract]
        Task<ResultadoDNI> ObtenerDatosDNI(string Token, string DNI);

        [OperationContract]
        ResultadoTipoCambio ObtenerTipoCambioSUNAT(string FechaStr);

        [OperationContract]
        ResultadoTipoCambio ObtenerTipoCambioSBS(string FechaStr);
    }
}
