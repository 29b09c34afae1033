/*
 * Saves and deletes a VIP combination record. The record is one header row in Vip_Comb_Fath plus
 * two sets of child rows in Vip_Comb_Chi and Vip_Comb_Chi1, all keyed by the same ID. AddVipComb
 * obtains a new ID from the database, then writes the header and every child row inside one ODBC
 * transaction. DelVipComb removes the header and both child sets for an ID in one transaction.
 * Both methods read the connection string from ConfigManage and run their statements through
 * OdbcHelper on the shared transaction.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace DAL
{
	public class VipCombDAL : IVipCombDAL
	{
		/// <summary>
		/// Returns true once the transaction commits. Any failure inside the try rolls back, copies
		/// the exception message into msg and returns false, with id still holding the generated
		/// value.
		/// </summary>
		public bool AddVipComb(VipCombFath vcf, ref string id, ref string msg)
		{
			bool result;
			string dataSource = ConfigManage.GetCrmDsn();
			string cmdText = "INSERT INTO vellelix.Vip_Comb_Fath (ID,BUSDATE,ORGAN,GUEST_IN,GUEST_OUT,AVAILABLE_INTEGRAL,CASH_BALA,TOKEN_BALA,REMARK,STATU,ISSTOP,MODITIME)VALUES (:ID,:BUSDATE,:ORGAN,:GUEST_IN,:GUEST_OUT,:AVAILABLE_INTEGRAL,:CASH_BALA,:TOKEN_BALA,:REMARK,:STATU,:ISSTOP,:MODITIME)";
			string str = "INSERT INTO vellelix.Vip_Comb_Chi (COMB_ID,CARD_ID,CARD_FACE) VALUES (:COMB_ID,:CARD_ID,:CARD_FACE)";
			string str1 = "INSERT INTO vellelix.Vip_Comb_Chi1 (COMB_ID,ACC_ID,CASH_BALA,TOKEN_BALA) VALUES (:COMB_ID,:ACC_ID,:CASH_BALA,:TOKEN_BALA)";
			BaseDAL baseDAL = new BaseDAL();
			string str2 = "select idgen('0VB','')";
			// The ID is fetched before the connection and transaction below are opened, so it is
			// used up even if the inserts later roll back. Because this call sits outside the try,
			// an exception here reaches the caller instead of being reported through msg.
			object obj = OdbcHelper.ExecuteScalar(dataSource, CommandType.Text, str2);
			id = obj.ToString();
			using (OdbcConnection odbcConnection = new OdbcConnection(dataSource))
			{
				OdbcTransaction odbcTransaction = null;
				try
				{
					odbcConnection.Open();
					odbcTransaction = odbcConnection.BeginTransaction();
					OdbcParameter[] odbcParameter = new OdbcParameter[] { new OdbcParameter("ID", (object)id), new OdbcParameter("BUSDATE", (object)vcf.BusDate), new OdbcParameter("ORGAN", (object)vcf.Organ), new OdbcParameter("GUEST_IN", (object)vcf.Guest_In), new OdbcParameter("GUEST_OUT", (object)vcf.Guest_Out), new OdbcParameter("AVAILABLE_INTEGRAL", (object)vcf.Available_Integral), new OdbcParameter("CASH_BALA", (object)vcf.Cash_bala), new OdbcParameter("TOKEN_BALA", (object)vcf.Token_bala), new OdbcParameter("REMARK", (object)vcf.remark), new OdbcParameter("STATU", (object)vcf.Statu), new OdbcParameter("ISSTOP", (object)vcf.isstop), new OdbcParameter("MODITIME", (object)vcf.Moditime) };
					OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, cmdText, odbcParameter);
					// Every child row in both loops takes the generated id as COMB_ID, which ties
					// it to the header inserted just above.
					foreach (VipCombChi vCCList in vcf.VCCList)
					{
						OdbcParameter[] odbcParameter1 = new OdbcParameter[] { new OdbcParameter("COMB_ID", (object)id), new OdbcParameter("CARD_ID", (object)vCCList.Card_Id), new OdbcParameter("CARD_FACE", (object)vCCList.Card_Face) };
						OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, str, odbcParameter1);
					}
					foreach (VipCombChi1 vCC1List in vcf.VCC1List)
					{
						OdbcParameter[] odbcParameter2 = new OdbcParameter[] { new OdbcParameter("COMB_ID", (object)id), new OdbcParameter("ACC_ID", (object)vCC1List.Acc_id), new OdbcParameter("CASH_BALA", (object)vCC1List.Cash_bala), new OdbcParameter("TOKEN_BALA", (object)vCC1List.Token_bala) };
						OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, str1, odbcParameter2);
					}
					odbcTransaction.Commit();
					result = true;
					return result;
				}
				catch (Exception exception1)
				{
					Exception exception = exception1;
					try
					{
						// Rollback is guarded because odbcTransaction is still null when Open or
						// BeginTransaction throws. Swallowing a rollback error keeps the original
						// exception's message for msg.
						odbcTransaction.Rollback();
					}
					catch
					{
					}
					msg = exception.Message;
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Unlike AddVipComb, this method reports failure only by rethrowing after rollback, so
		/// callers must catch exceptions themselves.
		/// </summary>
		public void DelVipComb(string id)
		{
			string dataSource = ConfigManage.GetCrmDsn();
			string cmdText = "DELETE FROM vellelix.Vip_Comb_Fath WHERE ID=:ID";
			string str = "DELETE FROM vellelix.Vip_Comb_Chi WHERE COMB_ID=:ID";
			string str1 = "DELETE FROM vellelix.Vip_Comb_Chi1 WHERE COMB_ID=:ID";
			using (OdbcConnection odbcConnection = new OdbcConnection(dataSource))
			{
				OdbcTransaction odbcTransaction = null;
				try
				{
					odbcConnection.Open();
					odbcTransaction = odbcConnection.BeginTransaction();
					// One parameter array is shared by all three deletes, since each statement
					// filters on the same ID value.
					OdbcParameter[] odbcParameter = new OdbcParameter[] { new OdbcParameter("ID", (object)id) };
					OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, cmdText, odbcParameter);
					OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, str, odbcParameter);
					OdbcHelper.ExecuteNonQuery(odbcTransaction, CommandType.Text, str1, odbcParameter);
					odbcTransaction.Commit();
				}
				catch (Exception)
				{
					try
					{
						odbcTransaction.Rollback();
					}
					catch
					{
					}
					// A bare throw rethrows the caught exception with its original stack trace.
					throw;
				}
			}
		}
	}
}
