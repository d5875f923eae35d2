using System.Collections.Generic;
using App.Database;
using ValdaLor.Code;
using Xunit;

namespace MiviZo.Tests
{
    public class DatabaseHelperTests : TestDatabase
    {
        [Fact]
        public void CheckDatabaseFile_FindsTheBuiltDatabase()
        {
            Assert.True(DatabaseHelper.CheckDatabaseFile());
        }
    }
}
