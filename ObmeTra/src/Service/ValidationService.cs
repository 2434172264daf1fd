/*
 * Checks a cash register's programming data and reports problems as readable messages rather than
 * exceptions. ValidateConfiguration runs the clerk, PLU, department and system section checks for
 * each section that is present, and each section check walks its items through a per-item
 * validator; when both PLUs and departments exist, a cross-check of their relations follows.
 * Missing parents (register, configuration, section) are thrown as exceptions by the section
 * checks, while item-level problems are collected as messages. The remaining public methods
 * validate single values such as passwords, tax rates, currencies and logo files and return the
 * same kind of message list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using ObmeTra.Service.ServiceContract;
using AlraNix.DTO;
using AlraNix.Helper;

namespace ObmeTra.Service
{
    public class ValidationService : AService, IValidationService
    {
        public List<string> ValidateConfiguration(ElectronicCashRegisterDTO pCashRegister)
        {
            var errors = new List<string>();
            // Any exception stops the checks, and the messages gathered so far are returned: a
            // null register or null Configuration throws on the first member access and yields an
            // empty list, and a clerk section whose Clerks is null throws before any clerk message
            // is added.
            try
            {
                // a section without programming data (null) has nothing to check; the sections given are checked all the same
                if (pCashRegister.Configuration.ClerkConfiguration != null)
                    errors.AddRange(ValidateClerkConfig(pCashRegister));
                if (pCashRegister.Configuration.PLUConfiguration != null)
                    errors.AddRange(ValidatePluConfig(pCashRegister));
                if (pCashRegister.Configuration.DepartmentConfiguration != null)
                    errors.AddRange(ValidateDepartmentConfig(pCashRegister));
                if (pCashRegister.Configuration.SystemConfiguration != null)
                    errors.AddRange(ValidateSystemConfig(pCashRegister));
                // The cross-check runs last and only when both sections exist, so its messages
                // follow the section messages and may repeat them; a department with TaxID 5
                // yields both "TaxID does not exist (max 4)" and "TaxID has to be between 1 and
                // 4".
                if (pCashRegister.Configuration.PLUConfiguration != null && pCashRegister.Configuration.DepartmentConfiguration != null)
                    errors.AddRange(ValidateRelations(pCashRegister));
            }
            catch (Exception ex)
            {
                return errors;
            }
            return errors;
        }

        /// <summary>
        /// Only the presence checks are performed; when they pass, the returned list is always
        /// empty.
        /// </summary>
        public IEnumerable<string> ValidateSystemConfig(ElectronicCashRegisterDTO pRegister)
        {
            var errors = new List<string>();
            if(pRegister == null)
            {
                throw new ArgumentNullException("pRegister");
            }
            if(pRegister.Configuration == null)
            {
                throw new ArgumentException("Configuration in register not found");
            }
            if(pRegister.Configuration.SystemConfiguration == null)
            {
                throw new ArgumentException("SytemConfiguration in configuration not found");
            }

            return errors;
        }

        public IEnumerable<string> ValidateDepartmentConfig(ElectronicCashRegisterDTO pRegister)
        {
            var errors =  new List<string>();
            if(pRegister == null)
            {
                throw new ArgumentNullException("pRegister");
            }
            if(pRegister.Configuration == null)
            {
                throw new ArgumentException("Configuration in register not found");
            }
            if(pRegister.Configuration.DepartmentConfiguration == null)
            {
                throw new ArgumentException("DepartmentConfiguration in configuration not found");
            }
            // A null Departments list counts as no departments and adds no message, unlike the
            // clerk section, where a null Clerks list throws.
            if(pRegister.Configuration.DepartmentConfiguration.Departments != null)
            {
                foreach(DepartmentDTO dep in pRegister.Configuration.DepartmentConfiguration.Departments)
                {
                    errors.AddRange(ValidateDepartment(dep, pRegister));
                }
            }
            return errors;
        }



        public IEnumerable<string> ValidatePluConfig(ElectronicCashRegisterDTO pRegister)
        {
            var errors = new List<string>();
            if(pRegister == null)
            {
                throw new ArgumentNullException("pRegister");
            }
            if(pRegister.Configuration == null)
            {
                throw new ArgumentException("Configuration in register not found");
            }
            if(pRegister.Configuration.PLUConfiguration == null)
            {
                throw new ArgumentException("PluConfiguration in configuration not found");
            }
            // As with departments, a null Plus list is skipped without a message.
            if(pRegister.Configuration.PLUConfiguration.Plus != null)
            {
                foreach(PluDTO plu in pRegister.Configuration.PLUConfiguration.Plus)
                {
                    errors.AddRange(ValidatePlu(plu, pRegister));
                }
            }
            return errors;

        }



        public List<string> ValidateClerk(ClerkDTO pClerkDTO, ElectronicCashRegisterDTO pRegister)
        {
            var errors = new List<string>();
            // The two name checks exclude each other, so an empty name yields one message and a
            // 13-character name yields the other, never both.
            if(string.IsNullOrEmpty(pClerkDTO.Name))
            {
                errors.Add("Clerkname cannot be emtpy");
            }
            else if(pClerkDTO.Name.Length > 12)
            {
                errors.Add("Clerkname cannot be longer than 12 chars");
            }
            if(string.IsNullOrEmpty(pClerkDTO.Pin))
            {
                errors.Add("Pin of a Clerk is not set");
            }
            // For a non-empty PIN the length and parse checks are independent: "12a" passes the
            // length check but fails the parse (one message), "1234" fails only the length check,
            // and "99999999999" fails both because int.Parse overflows and that caught exception
            // is reported as non-numeric; anything int.Parse accepts within three characters
            // passes, "-12" included.
            if(!string.IsNullOrEmpty(pClerkDTO.Pin))
            {
                if(pClerkDTO.Pin.Length > 3)
                {
                    errors.Add("ClerkPin is too long");
                }
                try
                {
                    int tempInt = int.Parse(pClerkDTO.Pin);
                }
                catch(Exception ex)
                {
                    errors.Add("Pin has to be numeric value");
                }

            }
            return errors;
        }

        public IEnumerable<string> ValidateClerkConfig(ElectronicCashRegisterDTO pRegister)
        {
            var errors = new List<string>();
            if(pRegister == null)
            {
                throw new ArgumentNullException("pRegister");
            }
            if(pRegister.Configuration == null)
            {
                throw new ArgumentException("Configuration in register not found");
            }
            if(pRegister.Configuration.ClerkConfiguration == null)
            {
                throw new ArgumentException("Clerkconfiguration in configuration not found");
            }
            // Clerks must not be null, but an empty list is reported as a message rather than
            // thrown, after which the loop below adds nothing.
            if (pRegister.Configuration.ClerkConfiguration.Clerks == null)
                throw new ArgumentException("Clerks cannot be null");
            if(pRegister.Configuration.ClerkConfiguration.Clerks.Count < 1)
            {
                errors.Add("There are no clerks defined in configuration");
            }
            foreach(ClerkDTO clerk in pRegister.Configuration.ClerkConfiguration.Clerks)
            {
                errors.AddRange(ValidateClerk(clerk, pRegister));
            }
              return errors;
        }

        public List<string> ValidateDepartment(DepartmentDTO pDep, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            if(string.IsNullOrEmpty(pDep.Name))
            {
                errors.Add("Name of department cannot be emtpy");
            }
            else if(pDep.Name.Length > 12)
            {
                errors.Add("name of department is too long (max 12 chars)");
            }
            if(pDep.DepartmentID < 1)
            {
                errors.Add("DepartmentID cannot be 0 or negative");
            }
            // TaxID is checked against 1 to 4 in two separate tests, so an out-of-range value adds
            // exactly one of the two messages.
            if(pDep.TaxID < 1)
            {
                errors.Add("TaxID cannot be 0 or negative");
            }
            if(pDep.TaxID > 4)
            {
                errors.Add("TaxID does not exist (max 4)");
            }
            // The bounds 0 and 9999999 are handed to ValidationHelper.IsInRange, which decides
            // whether they are inclusive.
            if(!ValidationHelper.IsInRange(pDep.Price,0,9999999))
            {
                errors.Add("Price is not in range (0 - 9.999.999)");
            }
            return errors;
        }

        public List<string> ValidatePlu(PluDTO pPluDTO, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            // A DepartmentID of 0 or below is reported as a missing relation and one above 40 as
            // out of range; a value from 1 to 40 passes here and is compared with the actual
            // department count only in ValidateRelations.
            if(pPluDTO.DepartmentID < 1)
            {
                errors.Add("Plu has no relation to any department");
            }
            if(pPluDTO.DepartmentID > 40)
            {
                errors.Add("DepartmentID out of range (1 - 40)");
            }
            // Only the presence of the PLU name is checked; unlike departments, there is no length
            // limit.
            if(string.IsNullOrEmpty(pPluDTO.Name))
            {
                errors.Add("Name of Plu has to be set");
            }
            if(!ValidationHelper.IsInRange(pPluDTO.Price,0,9999999))
            {
                errors.Add("price is not in range (0 - 9999999)");
            }
            return errors;
        }

        public List<string> ValidateHeaderFooterMessage(string pMessage, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            if(!ValidationHelper.HasMaxLength(pMessage,24))
            {
                errors.Add("text is too long (max 24 chars)");
            }
            return errors;
        }
        public List<string> ValidateLogo(ECRLogoDTO pECRLogoDTO, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            // A null logo or an empty filename ends the check at once with a single message, since
            // there is no image to inspect.
            if(pECRLogoDTO == null)
            {
                errors.Add("logo is null");
                return errors;
            }
            if(string.IsNullOrEmpty(pECRLogoDTO.Filename))
            {
                errors.Add("Filename is empty");
                return errors;
            }

          Bitmap btm;
            // Any failure to open the file, whether the path is missing or the data is unreadable,
            // is reported as "bad image format" and ends the check.
            try
            {
                 btm = new Bitmap(pECRLogoDTO.Filename);
            }
            catch(Exception ex)
            {
                errors.Add("bad image format");
                return errors;
            }
            // The size and colour-depth checks are independent, so a 384x192 image in 8-bit
            // indexed format gets only the second message, while a wrong-sized 24-bit image gets
            // both.
            if(btm.Height != 192 || btm.Width != 384)
            {
                errors.Add("Das Logo hat nicht die richtige auflösung von 384p*192p");
            }
            if(btm.PixelFormat != PixelFormat.Format1bppIndexed)
            {
                errors.Add("Das Logo hat nicht die richtige Farbtiefe von 1 bit per pixel");
            }
            // The bitmap is released after both checks so that the image file is not held open
            // once validation returns.
            btm.Dispose();

            return errors;
        }

        public List<string> ValdidateSystempassword(string pPw, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            // Length and digits are checked separately: "12a" gets both messages and "12345" only
            // the length one; a null password throws on Length instead of producing a message.
            if(pPw.Length != 4)
            {
                errors.Add("Password has to be 4 numbers");
            }
            if(!ValidationHelper.IsNumeric(pPw))
            {
                errors.Add("Password has to be numeric");
            }
            return errors;
        }

        public List<string> ValdidateTaxRate(TaxRateDTO pRate, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();

            if(!ValidationHelper.IsInRange(pRate.Rate,0,99999))
            {
                errors.Add("Tax rate has to be value from 0 to 99999");
            }
            return errors;
        }

        public List<string> ValdidateChargeDiscount(int pPrice, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            if(!ValidationHelper.IsInRange(pPrice,0,9999999))
            {
                errors.Add("Charge / discount has to be value from 0 to 9999999");
            }
            return errors;
        }

        public List<string> ValdidatePaymentName(string pName, ElectronicCashRegisterDTO pCr)
        {
            var errors = new List<string>();
            if(!ValidationHelper.HasMaxLength(pName,12))
            {
                errors.Add("name of payment is too long (max 12 chars)");
            }
            return errors;
        }

        public List<string> ValdidateCurrency(ForeignCurrencyDTO pCurrency, ElectronicCashRegisterDTO pRegister)
        {
            // A null currency throws, unlike ValidateLogo, which turns a null argument into a
            // message.
            if (pCurrency == null) throw new ArgumentNullException("pCurrency");

            var errors = new List<string>();
            // The four currency checks are independent, so one currency can collect up to four
            // messages.
            if(!ValidationHelper.IsInRange(pCurrency.DecimalPointCurrency,0,8))
            {
                errors.Add("Decimal point is not in range of 0 to 8");
            }
            if (!ValidationHelper.IsInRange(pCurrency.DecimalPointReturn,0,3))
            {
                errors.Add("Decimal point return is not in range of 0 to 3");
            }
            if(!ValidationHelper.IsInRange(pCurrency.Rate,0,999999))
            {
                errors.Add("currency rate is not in range from 0 to 999999");
            }
            if(!ValidationHelper.HasMaxLength(pCurrency.Name,10))
            {
                errors.Add("currencyname is too long (max 10 chars)");
            }
            return errors;
        }

        /// <summary>
        /// The bounds are the same as in ValdidateChargeDiscount, but the value is a double, so
        /// fractional amounts such as 0.5 are range-checked here.
        /// </summary>
        public List<string> ValidateChargeDiscount(double pValue, ElectronicCashRegisterDTO pElectronicCashRegisterDTO)
        {
            var errors = new List<string>();
            if(!ValidationHelper.IsInRange(pValue,0,9999999))
            {
                errors.Add("Discount / Charge is not in range (0 - 9.999.999");
            }
            return errors;
        }


        public List<string> ValidatePercentDiscount(double pValue, ElectronicCashRegisterDTO pElectronicCashRegisterDTO)
        {
            var errors = new List<string>();
            if(!ValidationHelper.IsInRange(pValue,0,9999))
            {
                errors.Add("Percent-Discount / Charge is not in range (0 - 99.99");
            }
            return errors;
        }
        private IEnumerable<string> ValidateRelations(ElectronicCashRegisterDTO pCashRegister)
        {
            var errors = new List<string>();
            if(pCashRegister.Configuration.DepartmentConfiguration.Departments != null)
            {
                foreach(DepartmentDTO dep in pCashRegister.Configuration.DepartmentConfiguration.Departments)
                {
                    // This repeats the TaxID range rule of ValidateDepartment with its own
                    // message, so full validation reports an out-of-range TaxID twice.
                    if(dep.TaxID < 1 || dep.TaxID > 4)
                    {
                        errors.Add("TaxID has to be between 1 and 4");
                    }
                }

            }
            if(pCashRegister.Configuration.PLUConfiguration.Plus != null)
            {
                // plus do not have to be related to any deps so we do not need to check if there are deps in config
                foreach(PluDTO plu in pCashRegister.Configuration.PLUConfiguration.Plus)
                {
                    // The PLU's DepartmentID is compared with the number of departments, not
                    // matched against their IDs: with three departments a PLU pointing at 4 is
                    // reported, while 2 passes whichever IDs the departments carry; a null
                    // Departments list counts as zero, so every PLU with a positive DepartmentID
                    // is reported.
                    if(plu.DepartmentID > (pCashRegister.Configuration.DepartmentConfiguration.Departments?.Count ?? 0))
                    {
                        errors.Add("plu-relation from plu " + plu.Name + " to department cannot be resolved");
                    }
                }
            }
            return errors;
        }
    }
}
