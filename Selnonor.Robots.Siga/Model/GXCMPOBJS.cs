/*
 * Holds a single string property, with no other members or logic.
 */
namespace Selnonor.Robots.Siga.Model
{
    public class GXCMPOBJS
    {        
        public string MPW0041 { get; set; }
    }
}
