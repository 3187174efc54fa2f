#pragma warning disable 1591

namespace WCFSunat
{
    
    using Newtonsoft.Json;


    /// <summary>
    /// Shape of one entry in Persona.DatosPerson. The JSON keys match the property names, so
    /// renaming a property alone leaves the wire format unchanged.
    /// </summary>
    public class DatosPerson
    {
        /// <summary>
        /// Kept as a string, so a DNI such as "01234567" keeps its leading zero.
        /// </summary>
        [JsonProperty("DNI")] 
        public string Dni { get; set; }

        [JsonProperty("ApellidoPaterno")]
        public string ApellidoPaterno { get; set; }

        [JsonProperty("Nombres")]
        public string Nombres { get; set; }

        [JsonProperty("FechaNacimiento")]  
        public string FechaNacimiento { get; set; }
 
        /// <summary>
        /// A long, so a text value here fails deserialization unless it is all digits.
        /// </summary>
        [JsonProperty("Sexo")]
        public long Sexo { get; set; }
     
        [JsonProperty("ApellidoMaterno")]
        public string ApellidoMaterno { get; set; }
    }
}

#pragma warning restore 1591
