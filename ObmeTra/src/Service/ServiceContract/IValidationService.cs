/*
 * Public validation contract for a cash register. Each method returns its findings as strings,
 * either as a List or as an IEnumerable, and takes the ElectronicCashRegisterDTO that the value is
 * checked against.
 */
using System;
using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract 
{
 public interface IValidationService {
 #region methods

 /// <summary>
 /// This method returns a List for the whole register, while the four per-section methods below
 /// return IEnumerable.
 /// </summary>
 List<string> ValidateConfiguration(ElectronicCashRegisterDTO pRegister);

 IEnumerable<string> ValidateSystemConfig(ElectronicCashRegisterDTO pRegister);

 IEnumerable<string> ValidateDepartmentConfig(ElectronicCashRegisterDTO pRegister);

 IEnumerable<string> ValidatePluConfig(ElectronicCashRegisterDTO pRegister);

 IEnumerable<string> ValidateClerkConfig(ElectronicCashRegisterDTO pRegister);


 /// <summary>
 /// The checks below each take a single item, such as a clerk, department, PLU, message, logo,
 /// password, rate or currency, together with the register it must fit.
 /// </summary>
 List<string> ValidateClerk(ClerkDTO pClerkDTO,ElectronicCashRegisterDTO pRegister);

 List<string> ValidateDepartment(DepartmentDTO pDep, ElectronicCashRegisterDTO pCr);

 List<string> ValidatePlu(PluDTO pPluDTO, ElectronicCashRegisterDTO pCr);

 List<string> ValidateHeaderFooterMessage(String pMessage,ElectronicCashRegisterDTO pCr);

 List<string> ValidateLogo(ECRLogoDTO pECRLogoDTO, ElectronicCashRegisterDTO pCr);

 List<string> ValdidateSystempassword(String pPw, ElectronicCashRegisterDTO pCr);
 List<string> ValdidateTaxRate(TaxRateDTO pRate, ElectronicCashRegisterDTO pCr);

 /// <summary>
 /// There are two charge discount checks: ValdidateChargeDiscount takes an int pPrice, and
 /// ValidateChargeDiscount below takes a Double.
 /// </summary>
 List<string> ValdidateChargeDiscount(int pPrice, ElectronicCashRegisterDTO pCr);

 List<string> ValdidatePaymentName(string pName, ElectronicCashRegisterDTO pCr);

 List<string> ValdidateCurrency(ForeignCurrencyDTO pCurrency, ElectronicCashRegisterDTO pRegister);

 List<string> ValidateChargeDiscount(Double pValue, ElectronicCashRegisterDTO pElectronicCashRegisterDTO);
 
 List<string> ValidatePercentDiscount(Double pValue, ElectronicCashRegisterDTO pElectronicCashRegisterDTO);

 #endregion methods
 }

}
