using System.Collections.Generic;

namespace PriroVo.Dao.Interface
{
    /// <summary>
    /// an interface for all DAO´s. inorder to simulate a crud repository
    /// </summary>
    /// <typeparam name="T">the type of the object that the dao wields</typeparam>
    public interface IDao<T>
    {
        ///<summary>
        /// insert a record over the persistence component. even if a record with the same id already exists. then the system has to handle a
        /// failure and react depending on the DB component.it can handle ID duplications or not
        ///</summary>
        /// <param name="pObject">the object to be inserted</param>
        /// <returns>the stored instance. it should be an exact replica of the original</returns>
        T Create(T pObject);

        ///<summary>
        /// insert a list of records over the persistence component. even if a record with the same id already exists. then the system has to handle a
        /// failure and react depending on the DB component.it can handle ID duplications or not
        /// <list type="table">
        ///     <item>the items are evaluated one by one and thrown on the basis layer that has to handle the action</item>
        ///     <item>the method returns a list of created items</item>
        /// </list>
        ///</summary>
        /// <param name="pObjects">the list of objects to be inserted</param>
        /// <returns>the stored instance. the returned list should be an exact replica of the original</returns>
        List<T> Create(List<T> pObjects);

        /// <summary>
        ///     Checks if an element with the given description is already existing within the database. If yes the existing object is updated. Otherwise it is created.<br/>
        ///     The [pObject] parameter is used to determine if the object should be modified.
        /// </summary>
        /// <param name="pObject">Fake object that is used to get the defining fields for the research</param>
        /// <returns>The object that was updated/created.</returns>
        T CreateUpdate(T pObject);

        /// <summary>
        ///     Iterates over the list of given items and calls CreateUpdate for each item. 
        ///     <br/>CreateUpdate checks if the item already exists within the database. If it exits it finds the existing object. Otherwise it creates a new object.
        /// </summary>
        /// <param name="pObjects">List of objects that should be created or updated</param>
        /// <returns>
        ///     List of object that were created or updated. <br/>
        ///     The order of items in the returned list is not guaranteed to be the same as the provided list.
        /// </returns>
        List<T> CreateUpdate(List<T> pObjects);

        /// <summary>
        ///     Gets an element from the persistence component by a described object
        /// </summary>
        /// <param name="pObject">the object that describes the element</param>
        /// <returns>the instance that should be retrieved</returns>
        T Get(T pObject);

        /// <summary>
        /// Gets an element from the persistence component by an identifier and name
        /// </summary>
        /// <param name="pName">the name identifier of the element</param>
        /// <returns>the instance that should be retrieved</returns>
        T GetByName(string pName);

        /// <summary>
        /// Gets an element from the persistence component by an identifier
        /// </summary>
        /// <param name="pID">the id identifier of the element</param>
        /// <returns>the instance that should be retrieved</returns>
        T GetByID(long pID);

        /// <summary>
        /// updates a record over the persistence component
        /// the duplication of the id should have caused a failure and should throw
        /// an <see cref="System.ArgumentException"/>
        /// </summary>
        /// <param name="pObject">the object containing the identifier in the <see cref="T.ID"/> field</param>
        /// <returns>the updated object</returns>
        T Update(T pObject);

        /// <summary>
        /// Iterates over a given list and updates every contained item.<br/>
        /// Items that are not available within the table are ignored.
        /// </summary>
        /// <param name="pObjects">the list of objects to be updated. contained objects must contain an valid identifier in the <see cref="T.ID"/> field</param>
        /// <returns>the list updated objects</returns>
        List<T> Update(List<T> pObjects);

        /// <summary>
        /// deletes a record over its identifier
        /// </summary>
        /// <param name="pObject">the object containing the identifier in the <see cref="T.ID"/> field</param>
        void Delete(T pObject);

        /// <summary>
        /// checks if a record exists in the database
        /// </summary>
        /// <param name="pObject">the object containing the identifier in the <see cref="T.ID"/> field</param>
        /// <returns>true if the object exists otherwise false</returns>
        bool Exists(T pObject);

        /// <summary>
        /// returns a list of all records in storage
        /// </summary>
        List<T> GetAll();
    }
}
