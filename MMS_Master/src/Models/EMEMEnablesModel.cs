/*
 * Declares an empty model class with no state, only a parameterless constructor.
 */
namespace MMS_Master.Models
{
    public class EMEMEnablesModel
    {
        public EMEMEnablesModel()
        {
        }
    }
}
