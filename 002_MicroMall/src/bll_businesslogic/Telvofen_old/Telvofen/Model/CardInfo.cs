/*
 * Holds a member card's attributes in private fields, behind get and set properties that pass
 * values through without checks. Unlike the reader-based model classes, it has no IDataReader
 * constructor. The parameterless constructor seeds every field, so no string starts null.
 */
using System;

namespace Model
{
    /// <summary>
    /// 会员卡基本信息表
    /// </summary>
    public class CardInfo
    {
        public CardInfo()
        {
            // String fields start as empty strings rather than null, so callers can read Length or
            // concatenate without a null check; numeric fields start at 0.
            cardID = "";
            makeOrgan = "";
            cardType = "";
            cardFace = "";
            guestID = "";
            oldPwd = "";
            newPwd = "";
            cardState = 0;
            cardPrimal = 0;
            useMax = 0;
            useOrgan = "";
            usePwd = 0;
            // new DateTime() is DateTime.MinValue, the same value the field would hold by default.
            // A StartDate equal to MinValue therefore signals that no date was assigned, unless a
            // caller set MinValue on purpose.
            startDate = new DateTime();
            phone = "";
        }   
        private string cardID;
        private string makeOrgan;
        private string cardType;
        private string cardFace;
        private string guestID;
        private string oldPwd;
        private string newPwd;
        private int cardState;
        private int cardPrimal;
        private decimal useMax;
        private DateTime startDate;
        private string useOrgan;
        private int usePwd;
        private string phone;

        public string CardID
        {
            get { return cardID; }
            set { cardID = value; }
        }

        public string MakeOrgan
        {
            get { return makeOrgan; }
            set { makeOrgan = value; }
        }

        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }

        public string CardFace
        {
            get { return cardFace; }
            set { cardFace = value; }
        }

        public string GuestID
        {
            get { return guestID; }
            set { guestID = value; }
        }

        /// <summary>
        /// OldPwd and NewPwd are separate string slots that both start empty; nothing in this class
        /// compares, checks or changes them.
        /// </summary>
        public string OldPwd
        {
            get { return oldPwd; }
            set { oldPwd = value; }
        }

        public string NewPwd
        {
            get { return newPwd; }
            set { newPwd = value; }
        }

        public int CardState
        {
            get { return cardState; }
            set { cardState = value; }
        }

        public int CardPrimal
        {
            get { return cardPrimal; }
            set { cardPrimal = value; }
        }

        /// <summary>
        /// UseMax is decimal while CardState, CardPrimal and UsePwd are int. The setters accept any
        /// value, including negatives.
        /// </summary>
        public decimal UseMax
        {
            get { return useMax; }
            set { useMax = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public int UsePwd
        {
            get { return usePwd; }
            set { usePwd = value; }
        }

        public string UseOrgan
        {
            get { return useOrgan; }
            set { useOrgan = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

    }
}
