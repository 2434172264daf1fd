/*
 * Maps a journal's tax rate to its tax ID and back, for a given point in time.
 */
using System;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract
{
    internal interface ITaxService
    {
        int GetTaxIDByTaxRate(JournalDTO pJournal, DateTime pDateTime, double pTaxRate);
        double GetTaxRateByTaxID(JournalDTO pJournal, int pTaxID, DateTime pDateTime);
    }
}
