/*
 * Registers AutoMapper maps between supplier and item entities and their view models;
 * AddAutoMapper(typeof(Startup)) finds this Profile by scanning the assembly.
 */
using AutoMapper;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.MappingProfiles
{
    public class DomainToResponseProfile: Profile
    {
        public DomainToResponseProfile()
        {
            CreateMap<AirlineSupplier, AirLineSupplierEditViewModel>();
            CreateMap<AirLineSupplierEditViewModel, AirlineSupplier>();
            // One-way: there is no map here from AirlineSupplier back to the create model.
            CreateMap<AirLineSupplierCreateViewModel, AirlineSupplier>();
            CreateMap<ItemIndexViewModel, Item>();
            CreateMap<Item, ItemIndexViewModel>();
        }
    }
}
