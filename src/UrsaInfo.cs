/*
 * Empty class with only a parameterless constructor; it holds no state.
 */
namespace PriraVik.Gsm.AdminService.Entities
{
    public class UrsaInfo
    {
        public UrsaInfo()
        { 
        }
    }
}
