/*
 * Contract for listing rows into a DataSet and inserting, updating or deleting single rows.
 */
using System.Data;

namespace EVRILIX.Data
{
    public interface IDataProvider
    {
        DataSet List(ParamCollection paramCol);
        bool Insert(DataRow dr);
        bool Update(DataRow dr);
        bool Delete(DataRow dr);
    }
}
