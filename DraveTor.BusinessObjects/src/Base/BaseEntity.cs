/*
 * Supplies an empty virtual OnChronologyChanged hook for derived entities to override.
 */
namespace DraveTor.BusinessObjects.Base
{
    
    public abstract class BaseEntity
    {
        protected virtual void OnChronologyChanged()
        {
        }
    }
}
