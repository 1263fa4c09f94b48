/*
 * Loads the schema through ReadProspectorSchema over an empty data folder and checks its shape: no
 * relations yet, long ID columns, and auto-increment keys that number each added row one past the
 * last, so Find locates the new row by that number.
 */
using System;
using System.Data;
using Xunit;

namespace ProspectorOffline.Tests
{
	[Collection("Program")]
	public class SchemaTests
	{
		[Fact]
		public void ReadProspectorSchemaLoadsTheSchemaAndKeyedTablesNumberTheirRows()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = new DataSet();
				object[] args = new object[] { TestSupport.DataPath, ds };
				Assert.True((bool)TestSupport.Call(prospector, "ReadProspectorSchema", args));
				ds = (DataSet)args[1];

				Assert.Empty(ds.Relations);
				int autoTables = 0;
				foreach (DataTable table in ds.Tables)
				{
					foreach (DataColumn column in table.Columns)
					{
						// Table ID is the only " ID" column left out of the long-type rule.
						if (column.ColumnName == "ID" || column.ColumnName.EndsWith(" ID") && column.ColumnName != "Table ID")
							Assert.True(column.DataType == typeof(long), table.TableName + "." + column.ColumnName);
						Assert.False(table.Constraints.Count > 1 && table.Constraints[1] is ForeignKeyConstraint);
					}
					if (table.PrimaryKey.Length != 1 || !table.PrimaryKey[0].AutoIncrement)
						continue;
					autoTables++;
					DataRow first = table.NewRow();
					table.Rows.Add(first);
					DataRow second = table.NewRow();
					table.Rows.Add(second);
					long id = (long)first[table.PrimaryKey[0]];
					Assert.Equal(id + 1, (long)second[table.PrimaryKey[0]]);
					Assert.Same(second, table.Rows.Find(id + 1));
				}
				Assert.True(autoTables > 10);
				// Orders numbering starts at 100000.
				Assert.Equal(100000L, (long)ds.Tables["Orders"].Rows[0]["ID"]);
			}
		}
	}
}
