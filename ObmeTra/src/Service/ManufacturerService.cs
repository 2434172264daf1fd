/*
 * Finds manufacturers in TestDataProvider.Manufacturer and, for a given Manufacturer enum value,
 * returns that manufacturer's first ECR model whose type is UnknownModel. It scans the list in
 * order and stops at the first match.
 */
using System;
using System.Collections.Generic;
using ObmeTra.Service.ServiceContract;
using AlraNix.DTO;
using AlraNix.Enum;
using RalriDor;

namespace ObmeTra.Service
{
    public class ManufacturerService : AService, IManufacturerService
    {
        public List<ManufacturerDTO> GetAll()
        {
            return TestDataProvider.Manufacturer;
        }

        public ECRModelDTO GetUnknownModelByManufacturer(Manufacturer pManu)
        {
            List<ManufacturerDTO> manus = this.GetAll();
            foreach (ManufacturerDTO manu in manus)
            {
                if (manu.AsEnum == pManu)
                {
                    foreach (ECRModelDTO model in manu.ECRModels)
                    {
                        if (model.ECRModelType == ECRModelType.UnknownModel)
                        {
                            return model;
                        }
                    }
                }
            }
            // This is reached when no manufacturer matches pManu or the match has no UnknownModel.
            // Callers then get an ArgumentException, never null.
            throw new ArgumentException("No unknown ECR-model found for manufacturer: " + pManu);
        }
    }
}
