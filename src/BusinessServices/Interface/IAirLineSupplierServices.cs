/*
 * Contract for airline supplier operations: create, look up by string id, list as a composable
 * query, and update either from a whole entity or by id alone.
 */
using System.Linq;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices.Interface
{
    public interface IAirLineSupplierServices
    {
        void Create(AirlineSupplier newAirlineSupplier);

        AirlineSupplier GetBySupplierId(string Id);

        void Update(AirlineSupplier airlineSupplier);
        void Update(string id);

        IQueryable<AirlineSupplier> GetAllSuppliers();
    }
}
