using System;
using System.Threading;

namespace Servidor
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Proveedores.Iniciar(args.Length > 0 ? args[0] : null);
            Console.WriteLine("Proveedores: " + Proveedores.Prefijo);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
