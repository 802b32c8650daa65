/*
 * Contract for a form that clears, fills from, edits, validates and writes back a DataRow.
 */
using System.Data;

namespace EVRILIX.Data
{
    public interface IDataFormProvider
    {
        void Initialize();
        void ClearContent();
        void FillContent(DataRow dr);
        void EditContent();
        bool ValidateContent();
        void GetContent(DataRow dr);
    }
}
