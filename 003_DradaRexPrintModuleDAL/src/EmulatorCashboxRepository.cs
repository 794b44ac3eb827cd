/*
 * Exposes the cashbox database under other method names. Each member forwards to an inherited
 * CashboxRepository member: the igsnpg overloads go to Execute, Get and Save, igsnph goes to Save
 * and Commit, and CloseCashboxDatabase goes to Close.
 */
using System;
using System.Linq;

using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.DAL.Entities.Base;

/// <summary>
/// База кассы под именами, которыми её зовёт эмулятор; двойня — CashboxRepository.
/// </summary>
internal class EmulatorCashboxRepository : CashboxRepository
{
	public EmulatorCashboxRepository(string fiscalNumber) : base(fiscalNumber)
	{
	}

	public void igsnpg(Action action) => Execute(action);

	public IQueryable<T> igsnpg<T>() where T : AbstractEntity, new() => Get<T>();

	public T igsnpg<T>(T entity) where T : AbstractEntity => Save(entity);

	public T igsnph<T>(T entity) where T : AbstractEntity => Save(entity);

	public void igsnph() => Commit();

	public void CloseCashboxDatabase() => Close();
}
