/*
 * One item property: name, type, value, formula, read-only validation rules, and Delete.
 */
using System;

namespace ManagedOffice
{
	/// <summary>
	/// Property of an Item.
	/// </summary>
	public interface ItemProperty : Common {
		string Formula {get; set;}
		string Name {get;}
		void Delete();
		bool IsUserProperty{get;}
		OlUserPropertyType Type{get;}
		string ValidationFormula{get;}
		string ValidationText{get;}
		object Value{get;set;}
	}
}
