/*
 * Contract for inserting, updating and deleting DataRows for a given object, listing updates, and
 * exposing a connection string, object name, last exception and tracking ids.
 */
using System;
using System.Data;
using System.Windows.Forms;

public interface IZalvotecUpdateable
{
    bool Update(object realObject, DataRow dr);
    bool Insert(object realObject, DataRow dr);
    bool Delete(object realObject, DataRow dr);
    DataSet ListUpdates();
    Exception UpdateException
    {
        get;
    }
    string ConnectionString
    {
        set; get;
    }
    string ObjectName
    {
        get;
    }
    long ErrorID
    {
        set; get;
    }
    long LastUpdateID
    {
        set; get;
    }
}
