/*
 * Exposes axe data (axes and their values, clients, payment methods and internal guests) over
 * IAxeProvider. Reads pass straight through. Each save validates the model with BusinessLogic,
 * then writes it inside a transaction that ISyncManager opens for that model, then commits.
 * Deletes use the transaction without validating. ExportInternalGuests turns a guest list into an
 * in-memory CSV whose headers are translated by IAppManager.
 */
using System;
using System.Collections.Generic;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Framework;
using DC=ZendaNoFramework.DC;
using obsario.Provider;
using obsario.Attributes;
using obsario.Validation;
using ZendaNoFramework;
using ZendaNoFramework.Extensions;
using obsario.Worker;
using obsario.Mobile;
using System.IO;
using obsario.common.CsvHelper;
using obsario.Factory;
using obsario.Common;

namespace obsario.Manager
{
	public class AxeManager : BaseManager, IAxeManager, In2fManager
	{
		/// <summary>
		/// None of the fields below is assigned in this class, so each must be set from outside
		/// before any method is called.
		/// </summary>
		[InjectField]
		IAxeProvider axeProvider;

		[InjectField]
		BusinessLogic businessLogic;

		[InjectField]
		ISyncManager syncManager;

		[InjectField]
		ConnectedUser connectedUser;

		[InjectField]
		private IAppManager appManager;

		/// <summary>
		/// Lookups like this one hand their arguments to axeProvider unchanged and return its
		/// result as is, with no validation or transaction.
		/// </summary>
		public List<AxeModel> GetAxes(int companyID)
		{
			return axeProvider.GetAxes(companyID);
		}

		public T GetAxeValeur<T>(int axeValeurID)
			where T : AxeValeurModel
		{
			return axeProvider.GetAxeValeur<T>(axeValeurID);
		}

		public List<T> GetAxeValeurs<T>(int axeID, AxeValeurQueryOptions option = null)
			where T : AxeValeurModel
		{
			return axeProvider.GetAxeValeurs<T>(axeID, option);
		}

		public Dictionary<long, int?> GetAxeValeursIDs(int axeID, List<long> expenseIDs)
		{
			return axeProvider.GetAxeValeursIDs(axeID, expenseIDs);
		}

		public bool IsPaymentMethodPro(int paymentMethodID)
		{
			return axeProvider.IsPaymentMethodPro(paymentMethodID);
		}
		
		[ErrorContextResolver]
		public void SaveAxeValeur(AxeValeurModel value)
		{
			businessLogic.Validate(value);
			// The order is validation, then a transaction created for the same model, then the
			// write, then Commit; if Save throws, Commit is skipped and the using block still
			// disposes the transaction.
			using(var tr = syncManager.CreateTransaction(value))
			{
				axeProvider.Save(value);
				tr.Commit();
			}
		}

		/// <summary>
		/// Follows the same validate, transaction, save, commit order as SaveAxeValeur; only the
		/// model type differs.
		/// </summary>
		[ErrorContextResolver]
		public void SaveClient(ClientModel value)
		{
			businessLogic.Validate(value);
			using (var tr = syncManager.CreateTransaction(value))
			{
				axeProvider.Save(value);
				tr.Commit();
			}
		}

		[ErrorContextResolver]
		public void SavePaymentMethod(PaymentMethodModel value)
		{
			businessLogic.Validate(value);
			using (var tr = syncManager.CreateTransaction(value))
			{
				axeProvider.Save(value);
				tr.Commit();
			}
		}
		
		[ErrorContextResolver]
		public void Delete(AxeValeurIDModel value)
		{
			// Deletes skip validation and hand only the ID to the provider, but still run inside a
			// transaction created for the model.
			using (var tr = syncManager.CreateTransaction(value))
			{
				//Suppression de l'axe valeur
				axeProvider.DeleteValeur(value.ID);

				tr.Commit();
			}
		}

		public bool IsCodeUnique(int axeID, int axeValeurID, string code)
		{
			// Leading and trailing spaces are trimmed before the check, so " A1 " is tested as
			// "A1"; a null code stays null through ?.
			return axeProvider.IsCodeUnique(axeID, axeValeurID, code?.Trim());
		}

		public string GetLastAxePrefillValue(int axeID, int reportID)
		{ 
			return axeProvider.GetLastAxePrefillValue(axeID, reportID);
		}

		public List<InternalGuestModel> GetInternalGuests(int companyID, InternalGuestQueryOptions options = null)
		{
			return axeProvider.GetInternalGuests(companyID, options);
		}

		public InternalGuestModel GetInternalGuest(int ID)
		{
			return axeProvider.GetInternalGuest(ID);
		}

		[ErrorContextResolver]
		public void DeleteInternalGuest(InternalGuestIDModel value)
		{
			using (var tr = syncManager.CreateTransaction(value))
			{
				//Suppression de l'axe valeur
				axeProvider.DeleteInternalGuest(value.ID);

				tr.Commit();
			}
		}

		[ErrorContextResolver]
		public void SaveInternalGuest(InternalGuestModel value)
		{
			businessLogic.Validate(value);
			using (var tr = syncManager.CreateTransaction(value))
			{
				axeProvider.SaveInternalGuest(value);
				tr.Commit();
			}
		}

		public Stream ExportInternalGuests(List<InternalGuestModel> result)
		{
			var ms = new MemoryStream();

			// Semicolon-separated UTF-8 CSV: the header holds the translated last-name and
			// first-name labels, and each guest row keeps that column order.
			var writer = new CsvFileWriter(ms, ';', System.Text.Encoding.UTF8);
			var header = new CsvRow() { appManager.Translate("USER_LASTNAME"), appManager.Translate("USER_FIRSTNAME") };
			writer.WriteRow(header);

			// An empty list gives a stream holding only the header row.
			foreach (var guest in result)
			{
				var row = new CsvRow() { guest.Lastname, guest.Firstname };

				writer.WriteRow(row);
			}

			// The writer is flushed but not disposed, and the MemoryStream goes back to the
			// caller, who owns it.
			writer.Flush();
			return ms;
		}

        /// <summary>
        /// Card-number matching, the company lookup and mail uniqueness rules are left entirely to
        /// axeProvider; these methods add nothing.
        /// </summary>
        public PaymentMethodModel GetPaymentMethodWithCardNumber(int axeID, int axeValeurId, string cardNumber)
        {
            return axeProvider.GetPaymentMethodWithCardNumber(axeID, axeValeurId, cardNumber);
        }

        public string GetAxeCompany(int axeID)
        {
            return axeProvider.GetAxeCompany(axeID);
        }
	    public int CountChildValues(int parentAxeValeurID)
	    {
	        return axeProvider.CountChildValues(parentAxeValeurID);
	    }

        public bool IsInternalGuestMailUnique(int accountID, int companyID, int id, string mail)
        {
            return axeProvider.IsInternalGuestMailUnique(accountID,companyID, id,mail);
        }
    }
}
