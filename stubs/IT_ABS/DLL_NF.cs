// Stand-in for the host program's library IT_ABS, which is not here: only the base class that
// the driver derives from, and the calls by which a host hands it characters, text and commands.
namespace IT_ABS
{
    public abstract class DLL_NF
    {
        public enum _TipoCmdDual { Lcmd, Ltxt }
        // _________________________________________
        //
        public void Imprime(char C)
        {
            LD(C);
        }
        // _________________________________________
        //
        public void Imprime(string Texto)
        {
            LD(Texto);
        }
        // _________________________________________
        //
        public void Imprime(string Texto, _TipoCmdDual Tipo)
        {
            LD(Texto, Tipo);
        }
        // _________________________________________
        //
        protected abstract void LD(char C);
        protected abstract void LD(string Texto);
        protected abstract void LD(string Texto, _TipoCmdDual Tipo);
    }
}
