/*
 * Exercises the data layer on its own, without the model or page. Each test rebuilds the SQLite
 * file through TestDb.Fresh and opens a StreamContext on it. It then builds a CriteriaRetrieve or
 * a keyed entity and checks the FGNDTLM rows read back by their FG_DT keys. The write tests set
 * Writeable before saving and Commit before reading through TestDb's own connection. Every test
 * ends with Close.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Entity;
using Xunit;

namespace UID02811B.Tests {
	public class DataLayerTests {
		/// <summary>
		/// ConvertAll keeps the retrieved order, so the asserts on this list also check the ORDER
		/// BY.
		/// </summary>
		private static List<string> Keys(List<FGNDTLMEntity> objEntitys) {
			return objEntitys.ConvertAll(o => o.FG_DT);
		}

		[Fact]
		public void OrGroupIsAndedWithTheTermsAndAnEmptyColumnAddsNothing() {
			// Line H10004 moves to header H2. Its REFX_NO R4 still matches the OR group, so its
			// absence from the result shows that the group is ANDed with FG_NO = H1.
			TestDb.Fresh(TestDb.Lines(4) + "UPDATE FGNDTLM SET FG_NO = 'H2' WHERE FG_DT = 'H10004';");
			StreamContext Trans = new StreamContext("TEST");
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNDTLMEntity));
			Condition objCondition = objCriteria.NewCondition();
			objCondition.Equals("FG_NO", "H1");
			objCondition.NewCondition().Expression("FGNDTLM.REFX_NO", "R1");
			// An empty column name adds no term, so H10002 (REFX_NO R2) stays out. 'mk3' finding
			// H10003 by its remark rmk3 shows that Expression matches part of a value.
			objCondition.NewCondition().Expression("", "R2");
			objCondition.NewCondition().Expression("TRANS_RMK", "mk3");
			objCondition.NewCondition().Expression("REFX_NO", "R4");
			objCriteria.OrderBy("FG_DT", true);
			Assert.Equal(new[] { "H10001", "H10003" }, Keys(Trans.RetrieveEntitys<FGNDTLMEntity>(objCriteria)));
			Trans.Close();
		}

		[Fact]
		public void OrderingWithTop() {
			TestDb.Fresh(TestDb.Lines(3));
			StreamContext Trans = new StreamContext("TEST");
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNDTLMEntity));
			objCriteria.Top = 2;
			// All three keys sort above H10000, so only Top and the descending order cut the list
			// to H10003, H10002.
			objCriteria.NewCondition().GreaterThan("FG_DT", "H10000");
			objCriteria.OrderBy("FG_DT", false);
			Assert.Equal(new[] { "H10003", "H10002" }, Keys(Trans.RetrieveEntitys<FGNDTLMEntity>(objCriteria)));
			Trans.Close();
		}

		[Fact]
		public void RetrieveEntityByKeySetsVerifiedOnlyWhenTheRowExists() {
			TestDb.Fresh(TestDb.Lines(1));
			StreamContext Trans = new StreamContext("TEST");
			FGNDTLMEntity objFound = new FGNDTLMEntity { FG_DT = "H10001" };
			FGNDTLMEntity objMissing = new FGNDTLMEntity { FG_DT = "H19999" };
			Trans.RetrieveEntity(objFound);
			// RetrieveEntity fills the passed entity in place. No row exists for H19999, so its
			// Verified stays false.
			Trans.RetrieveEntity(objMissing);
			Assert.True(objFound.Verified);
			Assert.Equal(1m, objFound.TRANS_QTY);
			Assert.Equal("R1", objFound.REFX_NO);
			Assert.False(objMissing.Verified);
			Trans.Close();
		}

		[Fact]
		public void SaveChangesInsertsThenUpdatesByKeyAndDeleteEntityRemoves() {
			TestDb.Fresh("");
			StreamContext Trans = new StreamContext("TEST");
			Trans.Writeable = true;
			DateTime dtAdded = new DateTime(2026, 3, 4, 5, 6, 7);
			Trans.SaveChanges(new FGNDTLMEntity { FG_DT = "K1", FG_NO = "H1", TRANS_QTY = 2.5m, ZADD_DATE = dtAdded });
			Trans.Commit();
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNDTLMEntity));
			objCriteria.NewCondition().Equals("FG_DT", "K1");
			FGNDTLMEntity objEntity = (FGNDTLMEntity)Trans.RetrieveEntity(objCriteria);
			Assert.Equal(dtAdded, objEntity.ZADD_DATE);
			objEntity.TRANS_QTY = 3.25m;
			// The entity keeps FG_DT K1, so this save updates the stored row rather than
			// inserting; the COUNT of 1 below proves it.
			Trans.SaveChanges(objEntity);
			Trans.Commit();
			// Scalar formats with the invariant culture, so the decimal reads as 3.25 whatever the
			// machine's locale.
			Assert.Equal("3.25", TestDb.Scalar("SELECT TRANS_QTY FROM FGNDTLM WHERE FG_DT = 'K1'"));
			Assert.Equal("1", TestDb.Scalar("SELECT COUNT(*) FROM FGNDTLM"));
			Trans.DeleteEntity(objEntity);
			Trans.Commit();
			Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM FGNDTLM"));
			Assert.Null(Trans.RetrieveEntity(objCriteria));
			Trans.Close();
		}

		[Fact]
		public void RollBackAndCloseLeaveNothingBehind() {
			TestDb.Fresh("");
			StreamContext Trans = new StreamContext("TEST");
			Trans.Writeable = true;
			Trans.SaveChanges(new FGNDTLMEntity { FG_DT = "K1" });
			Trans.RollBack();
			// Writeable is set again after RollBack before the next save. K2 is never committed,
			// and Close must discard it just as the rolled-back K1 was.
			Trans.Writeable = true;
			Trans.SaveChanges(new FGNDTLMEntity { FG_DT = "K2" });
			Trans.Close();
			Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM FGNDTLM"));
		}
	}
}
