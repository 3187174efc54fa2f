namespace WCFSunat.Clases
{
    /// <summary>
    /// Resultado de UbigeoHelper.ParsearDireccion: el codigo INEI, sus tres nombres y lo que queda
    /// delante de ellos en la direccion.
    /// </summary>
    public class UbigeoParseado
    {
        public string Codigo { get; set; }

        public string Departamento { get; set; }

        public string Provincia { get; set; }

        public string Distrito { get; set; }

        public string DireccionBase { get; set; }
    }
}
