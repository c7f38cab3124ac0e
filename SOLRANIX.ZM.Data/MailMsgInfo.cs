/*
 * Carries one mail message record (branch, sender, subject, detail text, operator and operation
 * time) as a plain mutable object with no behaviour. Each property reads and writes its private
 * field directly, with no checks, so any string, null included, is stored as given.
 */
using System;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class MailMsgInfo
    {
        /// <summary>
        /// These string fields stay null until set, because nothing in the class fills them in, so
        /// readers must allow for null.
        /// </summary>
        private string msgBranch;
        private string msgDetail;
        private string msgFrom;
        private string msgSubject;
        private string msgOper;
        /// <summary>
        /// This is a non-nullable DateTime, so an unset time reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime operDate;

        public string msg_branch {
            get
            {
                return this.msgBranch;
            }
            set
            {
                this.msgBranch = value;
            }
        }

        public string msg_detail {
            get
            {
                return this.msgDetail;
            }
            set
            {
                this.msgDetail = value;
            }
        }

        public string msg_from {
            get
            {
                return this.msgFrom;
            }
            set
            {
                this.msgFrom = value;
            }
        }

        public string msg_oper {
            get
            {
                return this.msgOper;
            }
            set
            {
                this.msgOper = value;
            }
        }

        public string msg_subject {
            get
            {
                return this.msgSubject;
            }
            set
            {
                this.msgSubject = value;
            }
        }

        public DateTime oper_date {
            get
            {
                return this.operDate;
            }
            set
            {
                this.operDate = value;
            }
        }
    }
}
