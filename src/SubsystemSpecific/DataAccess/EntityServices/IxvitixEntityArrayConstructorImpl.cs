/*
 * Supplies the array-allocation hook: DoConstructArrayOfEntities returns a new array of the
 * requested size, with every element at its default value.
 */
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices
{
    public sealed class IxvitixEntityArrayConstructorImpl : IxvitixEntityArrayConstructor
    {
    	public override T[] DoConstructArrayOfEntities<T>(int size)
    	{
    		return new T[size];
    	}
    }
}
