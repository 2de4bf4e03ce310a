/*
 * Prepares one enclosure for a details view. The constructor copies the servers that have a serial
 * number, the interconnects, the issue details whose status is not Passed, the name and, when an
 * OA record exists, its version into notifying properties. The server and interconnect lists are
 * sorted by bay again on every read. The status text is recomputed from the enclosure's critical
 * issues on every read rather than taken from what was set.
 */
using OVRAT_Project.Helpers;
using OVRAT_Project.Model;
using OVRAT_Project.Properties;
using OVRAT_Project.ServiceWrapper;
using OVRAT_Project.View;
using Microsoft.Practices.Prism.Commands;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace OVRAT_Project.ViewModel
{
    public class EnclosureDetailsMV : Base
    {
        private Enclosure _Enc;

        private List<IssuesDetails> _OtherIssueList;
        private List<Server> _ServerList;
        private List<Server> _InterconnectList;
        private string _EnclosureName;
        private string _EnclosureStatus;
        private string _Version;

        public EnclosureDetailsMV(Enclosure enc)
        {
            _Enc = enc;

            // Servers with a null or empty serial number are dropped; for example, three servers
            // where one lacks a serial leave two.
            ServerList = new List<Server>(enc.Servers.Where(i => !string.IsNullOrEmpty(i.SerialNumber)));

            // Held as given, not copied; it must not be null because the getter sorts it.
            InterconnectList = enc.InterconnectList;

            //get list for issues which status not passed

            OtherIssueList = new List<IssuesDetails>(enc.IssuesDetails.Where(i => (i.Status != StatusEnum.Passed )));

            EnclosureName = enc.EnclosureName;
            // Without an OA record, Version stays null.
            if (enc.oaEnclosure != null)
            {
                this.Version = enc.oaEnclosure.OAVersion;
            }
        }

        public List<IssuesDetails> OtherIssueList
        {
            get { return _OtherIssueList; }
            set { _OtherIssueList = value;
            this.OnPropertyChanged("OtherIssueList");
            }



        }

        public List<Server> ServerList
        {
            get
            {

                // Each read replaces the stored list with a new list ordered by bay, so every read
                // returns a new list object.
                _ServerList = _ServerList.OrderBy(o => o.Bay).ToList();

                

                return _ServerList;


            }

            set
            {
                _ServerList = value;
                this.OnPropertyChanged("ServerList");
            }


        }


        public List<Server> InterconnectList
        {
            get
            {

                _InterconnectList = _InterconnectList.OrderBy(o => o.Bay).ToList();
                return _InterconnectList;

            }
            set
            {
                _InterconnectList = value;
                this.OnPropertyChanged("InterconnectList");
            }
        }


        public string EnclosureName
        {
            get { return _EnclosureName; }
            set
            {
                _EnclosureName = value;
                this.OnPropertyChanged("EnclosureName");
            }
        }


        public string EnclosureStatus
        {
            get
            {
                // Any Critical entry in Issues gives "[With Errors]"; this reads Issues, not the
                // IssuesDetails used for OtherIssueList. A value assigned through the setter is
                // replaced on the next read.
                if (_Enc.Issues.Where(i => i.Status == StatusEnum.Critical).Count() > 0)
                    _EnclosureStatus = "[With Errors]";
                else
                    _EnclosureStatus = "[Without Errors]";
                return _EnclosureStatus;
            }
            set
            {
                _EnclosureStatus = value;
                this.OnPropertyChanged("EnclosureStatus");
            }
        }

        public string Version
        {
            get { return _Version; }
            set
            {
                _Version = value;
                this.OnPropertyChanged("Version");
            }
        }
    }
}
