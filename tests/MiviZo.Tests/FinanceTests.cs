using System;
using System.Linq;
using MiviZo;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// Issue 4: the money entities (banks, costs, incomes, pays, receives, transfers, debtors,
    /// creditors, formings) on rows the tests make.
    /// </summary>
    public class FinanceTests : TestDatabase
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 10);

        private static int NewBank(string name, double first)
        {
            return Bank.Insert(new Bank(1, name) { FirstAmount = first, No = "1", Cart = "2", Shaba = "3", Desc = "d" });
        }

        [Fact]
        public void Bank_AddEditDeleteListStatus()
        {
            int id = NewBank("ملت", 1000);
            Bank bank = Bank.Get(id);
            Assert.Equal("ملت", bank.Name);
            Assert.Equal(1000, bank.Amount);
            Assert.True(bank.Status);
            bank.Name = "صادرات";
            Bank.Update(bank);
            Assert.Equal("صادرات", Bank.Get(id).Name);
            Assert.True(Bank.CheckDuplicate(0, "صادرات "));
            Assert.False(Bank.CheckDuplicate(id, "صادرات"));
            Assert.Contains(Bank.GetList(), b => b.ID == id);
            Bank.ChangeStatus(id);
            Assert.False(Bank.Get(id).Status);
            Assert.DoesNotContain(Bank.GetList(), b => b.ID == id);
            Bank.SetDefault(id);
            Assert.Equal(id, Bank.GetDefault().ID);
            Assert.Equal(BankDeleteState.OK, Bank.Delete(id, true));
            Assert.Null(Bank.Get(id));
        }

        [Fact]
        public void CostType_AddEditDeleteSumStatus()
        {
            CostType.Insert(new CostType(0, "عمومی"));
            int id = CostType.Insert(new CostType(0, "اجاره"));
            CostType.Update(new CostType(id, "برق"));
            Assert.Equal("برق", CostType.Get(id).Name);
            CostType.ChangeStatus(id);
            Assert.DoesNotContain(CostType.GetList(), t => t.ID == id);
            Assert.Contains(CostType.GetList((bool?)null), t => t.ID == id);
            int bank = NewBank("ملت", 0);
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(id, ""), Date = Day, Price = 70, BankInfo = new Bank(bank, ""), Desc = "x" });
            Assert.Equal(70, CostType.GetSumList(new MiviZo.SearchFilter { DateFrom = Day, DateTo = Day }).Single(t => t.ID == id).SumPrice);
            Assert.Empty(CostType.GetSumList(new MiviZo.SearchFilter { DateFrom = Day.AddDays(1) }));
            Assert.Equal(CostTypeDeleteState.HasCost, CostType.Delete(id, true));
            Assert.Equal(CostTypeDeleteState.ProtectedValue, CostType.CanDelete(1));
            Execute("DELETE FROM office_cost");
            Assert.Equal(CostTypeDeleteState.OK, CostType.Delete(id, true));
            Assert.Null(CostType.Get(id));
        }

        [Fact]
        public void Cost_AddEditDeleteList()
        {
            int type = CostType.Insert(new CostType(0, "اجاره"));
            int bank = NewBank("ملت", 0);
            int id = Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = Day, Price = 70, BankInfo = new Bank(bank, ""), Desc = "x" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = Day.AddDays(5), Price = 30, BankInfo = new Bank(bank, ""), Desc = "y" });
            Cost cost = Cost.Get(id);
            Assert.Equal("اجاره", cost.CostTypeInfo.Name);
            Assert.Equal("ملت", cost.BankInfo.Name);
            cost.Price = 80;
            cost.Desc = "z";
            Cost.Update(cost);
            Assert.Equal("z", Cost.Get(id).Desc);
            Assert.Equal(new[] { 30.0, 80.0 }, Cost.GetList(null, null, type, bank).Select(c => c.Price));
            Assert.Equal(new[] { 80.0 }, Cost.GetList(Day, Day).Select(c => c.Price));
            Assert.Empty(Cost.GetList(null, null, null, bank + 1));
            Assert.Equal(-110, Bank.GetWithAmount(bank).Amount);
            Assert.Equal(110, Bank.GetCostSumList(new MiviZo.SearchFilter()).Single().SumPrice);
            Cost.Delete(id, true);
            Assert.Null(Cost.Get(id));
        }

        [Fact]
        public void IncomeType_AddEditDeleteSumStatus()
        {
            IncomeType.Insert(new IncomeType(0, "عمومی"));
            int id = IncomeType.Insert(new IncomeType(0, "شهریه"));
            IncomeType.Update(new IncomeType(id, "اجاره سالن"));
            Assert.Equal("اجاره سالن", IncomeType.Get(id).Name);
            Assert.True(IncomeType.CheckDuplicate(0, "اجاره سالن"));
            IncomeType.ChangeStatus(id);
            Assert.False(IncomeType.Get(id).Status);
            Assert.DoesNotContain(IncomeType.GetList(), t => t.ID == id);
            int income = Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(id, ""), Date = Day, Price = 40, BankInfo = new Bank(0, ""), Desc = "x" });
            Assert.Equal(40, IncomeType.GetSumList(new MiviZo.SearchFilter { DateTo = Day }).Single().SumPrice);
            Assert.Empty(IncomeType.GetSumList(new MiviZo.SearchFilter { DateFrom = Day.AddDays(1) }));
            Assert.Equal(IncomeTypeDeleteState.HasReferedRecord, IncomeType.Delete(id, true));
            Income.Delete(income);
            Assert.Equal(IncomeTypeDeleteState.OK, IncomeType.Delete(id, true));
            Assert.Null(IncomeType.Get(id));
        }

        [Fact]
        public void Income_AddEditDeleteList()
        {
            int type = IncomeType.Insert(new IncomeType(0, "شهریه"));
            int bank = NewBank("ملت", 0);
            int id = Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(type, ""), Date = Day, Price = 40, Type = 2, BankInfo = new Bank(bank, ""), Desc = "x" });
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(type, ""), Date = Day.AddDays(3), Price = 60, Type = 2, BankInfo = new Bank(bank, ""), Desc = "y" });
            Income item = Income.Get(id);
            Assert.Equal("شهریه", item.IncomeTypeInfo.Name);
            Assert.Equal("ملت", item.BankInfo.Name);
            item.Price = 45;
            Income.Update(item);
            Assert.Equal(new[] { 60.0, 45.0 }, Income.GetList(null, null, type, bank).Select(i => i.Price));
            Assert.Equal(new[] { 45.0 }, Income.GetList(Day, Day, null, null).Select(i => i.Price));
            Income.Delete(id, true);
            Assert.Null(Income.Get(id));
        }
    }
}
