#define TRACE

using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Cognex.InSight;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Opc.Server 
{
	/// <summary>
	/// The OpcParser class parses Online XML as defined by the
	/// Connect Service and transform it into calls on the associated items.  
	/// The items have not established values by the call to ParseStream, it 
	/// is up to the creator to obtain access to the define event and obtain 
	/// the transformed values.  The OpcParser only handles Update and UpdateJobStatus 
	/// command Responses and Cycles not any other responses.
	/// </summary>
    public class OpcParser : IOpcParser, IParserStats
	{


        /// <summary>
        /// Raised for every parsed cell, for each name change and at the end of each Update
        /// response, always with the connection's Owner as sender. Handlers run on the parsing
        /// thread, inside ParseStream.
        /// </summary>
        public event ParseEventHandler CycleParsed;

		/// <summary>
		/// The number of cells skipped because their name is missing or not a valid tag name.
		/// </summary>
        protected int _NumberNamesIgnored = 0;
        
		/// <summary>
		/// Variable that controls if this  parser issues startup requests for data.  This
		/// should be false only under special circumstances or for testing.
		/// </summary>
        protected bool _StartupRequestsDisabled = false;

		/// <summary>
		/// The XmlTextReader instance this parser uses internally to process SMC XML data
		/// from the Connection object.
		/// </summary>
        protected XmlTextReader _TextReader;

		/// <summary>
		/// A temporary pointer to an item used while parsing and updating the item.
		/// </summary>
        protected IItem _Item;

		/// <summary>
		/// The items this parser is to update. The items has a mapping from names to Item
		/// instances.  This parser will update all configured items and ignore all others.
		/// </summary>
        IOpcItemSet _Items;

		/// <summary>
		/// The connection to accessed to create the XmlTextReader.
		/// </summary>
        protected IInSightConnection _Connection = null;

        /// <summary>
        /// The internal state of the parser.  This signifies the a changed state of online
        /// versus the local tag attribute.
        /// </summary>
        OpcInSight.OnlineStates _GlobalOnlineState = OpcInSight.OnlineStates.Uninitialized;

		/// <summary>
		/// The name of the trace category for this parser.
		/// </summary>
        protected const string _TraceCategory = "OpcParser";

		/// <summary>
		/// A flag that indicates that a request to update items from the connection
		/// is required after the current set of parsed items.
		/// </summary>
        protected bool _RequestUpdate = false;
        

		/// <summary>
		/// This is a special exception thrown when a XML parse error is detected.
		/// </summary>
        internal class OpcXmlException : System.ApplicationException
		{
            internal OpcXmlException()
                : base()
            {

            }

			/// <summary>
			/// Constructor taking a string message.  The message is output to trace.
			/// </summary>
			/// <param name="message">A message.</param>
            internal OpcXmlException( string message )
                : base(message) 
            {
                // Tracing happens in the constructor, so the message is written once, when the
                // exception is created, even if the caller later catches it without logging.
                if (OpcParser._ParseSwitch.TraceError)
                    Trace.WriteLine(string.Format("OpcXmlException() {0}", message), _TraceCategory);
            }

			/// <summary>
			/// Constructor taking a string message and innner exception.  Outputs 
			/// to the trace.
			/// </summary>
			/// <param name="message">A message.</param>
			/// <param name="inner">An inner exception.</param>
            internal OpcXmlException( string message, Exception inner )
                : base(message, inner) 
            {
                if (OpcParser._ParseSwitch.TraceError)
                    Trace.WriteLine(string.Format("OpcXmlException() {0} {1}", message, inner.Message), _TraceCategory);
            }
        }


		/// <summary>
		/// This method handles the parsing of starting XML elements.
		/// </summary>
        private void parseElementStart()
		{
            // Only the Cell, JobStatus and NameChanged children are understood; any other start
            // element only increments the ignore count, and its children are still visited one by
            // one by the caller's loop.
            switch (_TextReader.Name)
			{
                // Single cell information
                case "Cell":
                    parseCell();
                    break;

                // Online states
                case "JobStatus":
                    parseJobStatus();
                    break;

                // Browse name change
                case "NameChanged":
                    ParseNameChange();
                    break;

                default:
                    _Stats._NumberIgnores += 1;
                    if (_ParseSwitch.TraceVerbose)
                        Trace.WriteLine("Ignoring unknown starting element", _TraceCategory);
                    break;
            }
        }

		/// <summary>
		/// Parses a name change element, which is 
		///		\<NameChanged ConfigurationVersion="45" /\>
		/// </summary>
        internal virtual void ParseNameChange()
        {
			// This element only tells the parser a name change has occured and  the [Item] browse
			// list need to be rebuilt.
            _Stats._NumberNameChanges += 1;
			// Setting the flag makes an enclosing Cycle send a fresh Update request once its
			// elements have been parsed. Inside a Response the flag has no effect.
			_RequestUpdate = true;

            // A name change event triggers the associated event.
			if (CycleParsed != null)
				CycleParsed(_Connection.Owner, new ParseEventArgs(null, ParseEvent.NameChange));
        }

		/// <summary>
		/// Parses a job status element, which looks like:
		/// <JobStatus>
		///	  <JobName>Job2</JobName>
		///	  <Online>72</Online>
		///	  <LiveMode>1</LiveMode>
		///	</JobStatus>
		/// </summary>
        private void parseJobStatus()
		{
			// The reads below depend on child order: Online, then JobName, then LiveMode.
			// ReadElementString throws XmlException if a name is out of place, and parseElements
			// catches it, so the rest of the block is lost.
			using(TelvarenTrace.Comm.Opc.Server.TraceBlock("JobStatus"))
			{
	            // Moves past the JobStatus start tag so the reader is positioned on the Online
	            // child.
	            ReadNext();

				// Parse the Online element value.
				updateOnlineStates((OpcInSight.OnlineStates) Convert.ToInt32(_TextReader.ReadElementString("Online"), CultureInfo.InvariantCulture));
			
	            // Parse the JobName and trigger the associated event if it has changed.
				_Item = _Items["JobName"];
				if (_Item != null)
				{
					// A changed job name most likely brings a different cell set, so a follow-up
					// Update is requested when the item reports a change.
					if (_Item.Update(OpcQuality.Good, _TextReader.ReadElementString("JobName"))) 
					{
						_RequestUpdate = true;
					}
				}
				else
				{
					// Need to read the value due to XML element hierarchy.
					_TextReader.ReadElementString("JobName");
				}
            
	            // Parse the LiveMode and trigger the associated event if it has changed.
				_Item = _Items["LiveMode"];
				if (_Item != null)
				{
					_Item.Update(OpcQuality.Good, _TextReader.ReadElementString("LiveMode"));
				}
				else
				{
					// Need to read the value due to XML element hierarchy.
					_TextReader.ReadElementString("LiveMode");
				}
	            // Only counted when all three children were read; an exception above leaves this
	            // count unchanged.
	            _Stats._NumberJobStatus += 1;
			}
        }

		/// <summary>
		/// This method handles ending XML elements and resets the parser state as required.
		/// Currently there are no parse states..
		/// </summary>
		/// <returns>
		/// True if this is the end of the current response.  Ths method will return true on
		/// Cycle and Response specialized elements.
		/// </returns>
        private bool parseElementEnd()
		{
            // Cycle and Response are the only ends that finish a parse pass. Child end tags are
            // expected and are not counted as ignored.
            switch (_TextReader.Name)
			{
                // Cycle response
                case "Cycle":
                    return true;

                case "Response":
                    return true;

                case "JobStatus":
                case "NameChanged":
                case "Cell":
				{
					break;
				}
				default:
				{
					_Stats._NumberIgnores += 1;
					if (_ParseSwitch.TraceVerbose)
						Trace.WriteLine("Ignoring unexpected end element", _TraceCategory);
					break;
				}
            }

			return false;
        }

		/// <summary>
		/// Loops until there are no more elements to parse below the Online element.
		/// </summary>
		/// <returns>True if the reader found an element that caused a loop break, false otherwise.</returns> 
        private bool parseElements()
		{
			// Stays false if the stream ends or an exception is caught before the closing Cycle or
			// Response, and ParseStream uses that to suppress the follow-up Update.
			bool lastReadNeeded = false;
            try
            {
                // ReadNext may move on to the next packet, so one Cycle or Response can span
                // several readers.
                while (ReadNext())
				{
					if (_ParseSwitch.TraceInfo)
						Trace.WriteLine(string.Format("parseElements {0} {1}", _TextReader.Name, _TextReader.NodeType.ToString()), _TraceCategory);

                    switch (_TextReader.NodeType)
					{
                        case XmlNodeType.Element :
                            parseElementStart();
                            break;

                        case XmlNodeType.EndElement :
                            lastReadNeeded = parseElementEnd();
                            break;

                        case XmlNodeType.None :
							if (_ParseSwitch.TraceVerbose)
								Trace.WriteLine("parseElements has no more nodes", _TraceCategory);
                            break;

                        default:
                            _Stats._NumberIgnores += 1;
                            if (_ParseSwitch.TraceInfo)
                                Trace.WriteLine(string.Format("Ignoring element {0}", _TextReader.NodeType.ToString()), _TraceCategory);
                            break;
                    }

					// Leaves as soon as the closing tag is seen, so the next outer read begins
					// after this response and not inside it.
					if (lastReadNeeded || _TextReader.ReadState == ReadState.EndOfFile)
                        break;
                }
            }
            catch (XmlException xmle)
            {
				_Stats._NumberExceptions += 1;
				_Stats._LastExceptionMessage = xmle.Message;
            }
            catch (FormatException fe)
            {
				_Stats._NumberExceptions += 1;
				_Stats._LastExceptionMessage = fe.Message;
            }
            
			return lastReadNeeded;
        }

		/// <summary>
		/// Performs the read operation checking for exceptions and EOF on the XmlTextReader.
		/// </summary>
		/// <returns>True if the Read() method does not throw an exception and EOF has not been reach for both the current
		/// packet and the next packet in line.</returns>
		internal bool ReadNext()
		{
                bool readResult = false;

			try
			{
				// A null reader, or one that has reached EOF, is replaced by the next packet
				// before reading. A null packet means the stream has ended and parsing stops.
				if (_TextReader == null  ||  _TextReader.EOF)
					_TextReader = _Connection.GetNextPacket();

				if (_TextReader == null)
					return false;

				readResult = _TextReader.Read();
				// A packet that runs out mid-read is followed by one read from the next packet, so
				// callers see one continuous node stream across packets.
				if (readResult == false && _TextReader.EOF)
				{
					_TextReader = _Connection.GetNextPacket();
					if (_TextReader != null)
						readResult = _TextReader.Read();
				}

				return readResult;
			}
			catch (IndexOutOfRangeException ioore )
			{
				throw new XmlException("Unable to parse xml stream", ioore);
			}
			catch (ArgumentOutOfRangeException aoore )
			{
				throw new XmlException("Unable to parse xml stream", aoore);
			}            
		}

		/// <summary>
		/// Handles parsing a single cell instance.  There are several cases:
		///	<!-- normal cell -->
		///		\<Cell Id="Job2_FooBarBazBat" Name="Job2_FooBarBazBaz"\>\<String\>foo\</String\>\</Cell\>  
		/// <!-- error, unknown cell or cell in wrong job -->
		///  	\<Cell ErrorCode="1" Error="This is an error" Id="Job2_FooBarBazBatXXXXX" Name="Job2_FooBarBazBaz"/\>
		/// </summary>
        internal virtual void parseCell()
        {
			using(TelvarenTrace.Comm.Opc.Server.TraceBlock("OPCItem"))
			{
				// Id identifies the cell and Name looks up the configured item; a cell without an
				// Id stops the whole ParseStream pass through the OpcXmlException handler.
				string id = _TextReader.GetAttribute("Id");
				if (id == null)
					throw new OpcXmlException("Missing Id Attribute"); 

				string name = _TextReader.GetAttribute("Name");
                string access = _TextReader.GetAttribute("Access");
                // A missing Access attribute is treated the same as "r", so only an explicit other
                // value gives write access.
                OpcAccessRights rights = ((access == null) || ("r" == access)) ? OpcAccessRights.Read : OpcAccessRights.ReadWrite;

				// Invalid names return before any read, so the reader stays on the Cell start tag
				// and the caller's loop walks through its children.
				if (name == null || !OpcTagConfig.IsValidTagName(name))
				{	
					++_NumberNamesIgnored;
					return;
				}

				_Item = _Items[name];
				if (_Item != null)
				{
					// Marks the item as seen, so UpdateAllMarkedCells at the end of an Update
					// response does not set it to ConfigurationError.
					_Item.Refreshed = true;

					if (_TextReader.GetAttribute("Error") != null)
					{
						// String items are given an empty value along with Bad quality; other
						// types keep their value and only change quality.
						if (_Item.DataType == OpcTag.DataType.String)
							_Item.Update( OpcQuality.Bad, string.Empty );
						else
							_Item.Update(OpcQuality.Bad);
					}
					else if (!_TextReader.IsEmptyElement)
					{
						// Get the value for the data type in the XML. If the data 
						// type consists of a single element then store the single
						// element's value. This means that this code does not 
						// support multi-element data types such as the Point
						// XML type.

						ReadNext(); // node type is type, i.e. <String> or <Int32>

						// An empty type element, such as <Cell><String/></Cell>, comes back as the
						// Cell end tag and leaves the item unchanged.
						if (_TextReader.NodeType != XmlNodeType.EndElement)
						{              
							// A type element in the XML that does not match the configured data
							// type is reported as ConfigurationError and the value is not read.
							if (OpcTag.AreCompatibleDataTypes(_Item.DataType, _TextReader.Name))
							{
								string val = _TextReader.ReadElementString(_TextReader.Name);
								_Item.Update( id, OpcQuality.Good, val );
							}
							else
							{
								_Item.Update(OpcQuality.ConfigurationError);
							}                
						}
					}
					else
					{
						// An empty Cell element without an Error attribute carries no value, so it
						// is treated as a configuration error.
						_Item.Update(OpcQuality.ConfigurationError);
					}
				
					// Raised whether or not the value was usable, so listeners also see the Bad
					// and ConfigurationError quality updates.
					if (CycleParsed != null)
						CycleParsed(_Connection.Owner, new ParseEventArgs(_Item, ParseEvent.ItemComplete));
					++_Stats._NumberCells;
				}
				else
				{                    
					// Cells that are not configured are still reported through a new OpcItem, so
					// listeners can learn about cells that are not yet in the item set.
					if (_TextReader.GetAttribute("Error") != null)
					{
						if (CycleParsed != null)
						{
							OpcItem opcItem = new OpcItem();
							opcItem.CellName = id;
							opcItem.Name = name;
							opcItem.Access = rights;
							CycleParsed(_Connection.Owner, new ParseEventArgs(opcItem, ParseEvent.ItemComplete));
						}
					}
					else if (!_TextReader.IsEmptyElement)
					{
                        // Get the value for the data type in the XML. If the data 
						// type consists of a single element then store the single
						// element's value. This means that this code does not 
						// support multi-element data types such as the Point
						// XML type.

						ReadNext(); // node type is type, i.e. <String> or <Int32>

						if (_TextReader.NodeType != XmlNodeType.EndElement)
						{
							if (CycleParsed != null)
							{
								OpcItem opcItem = new OpcItem();
								opcItem.CellName = id;
								opcItem.Name = name;
                                opcItem.Access = rights;
								opcItem.DataType = OpcTag.DataTypeFromString(_TextReader.Name);
								opcItem.Value = _TextReader.ReadElementString(_TextReader.Name);
								CycleParsed(_Connection.Owner, new ParseEventArgs(opcItem, ParseEvent.ItemComplete));
							}
							else
							{
								// The value must still be read to move the reader past the type
								// element even when nobody is listening.
								_TextReader.ReadElementString(_TextReader.Name);
							}
						}

						if (_ParseSwitch.TraceInfo)
							Trace.WriteLine(string.Format("{0} is not configured", name), _TraceCategory);
					}
					++_Stats._NumberCellsIgnored;
				}
			}
        }

		/// <summary>
		/// Utility method that handles updating the globally configured online state and online tag state items.
		/// </summary>
		/// <param name="newStates">The new online states from a SMC Online request.</param>
        private void updateOnlineStates(OpcInSight.OnlineStates newStates)
        {
			// The Online item is "1" only when the state equals Online exactly; any other
			// combination of flags gives "0".
			IItem onlineItem = _Items["Online"];

            if (onlineItem != null)
			{
				if (newStates == OpcInSight.OnlineStates.Online)
					onlineItem.Update(OpcQuality.Good, "1");
				else
					onlineItem.Update(OpcQuality.Good, "0");					
			}

			updateOnlineState(newStates, OpcInSight.OnlineStates.NativeOnline);
			updateOnlineState(newStates, OpcInSight.OnlineStates.DiscreteOnline);
			updateOnlineState(newStates, OpcInSight.OnlineStates.GuiOnline);

			// Runs after the per-flag items have been updated and before the global state is
			// stored, because updateOnlineState compares against the previous global state.
			_Items.UpdateConnectBasedTypes();
			// Stored last, so updateOnlineState above still sees the previous state when it checks
			// which bits changed.
			_GlobalOnlineState = newStates;
		}

		/// <summary>
		/// Utility method that determines if the global online state or the given item
		/// should be updated based upon the given state bits and the global state.
		/// </summary>
		/// <param name="newStates">The new online state from SMC.</param>
		/// <param name="state">The state flag bit to test against.</param>
        private void updateOnlineState(OpcInSight.OnlineStates newStates, OpcInSight.OnlineStates state)
        {
			IItem onlineState = _Items[state.ToString()];

			if (onlineState != null )
			{
				// Only the bit for this flag is compared. For example, if the old state has the
				// bit set and the new one does not, XOR gives the bit and the item is updated.
				OpcInSight.OnlineStates oldState = _GlobalOnlineState & state;
				OpcInSight.OnlineStates newState = newStates & state;

				// A write also happens on the first status after ParserInit or when the item's
				// quality is not Good, so a new or failed item gets a value even if the bit did
				// not change.
				if ( ((oldState ^ newState) == state) || _GlobalOnlineState == OpcInSight.OnlineStates.Uninitialized ||  onlineState.Quality != OpcQuality.Good ) 
				{
					if ((newStates & state) == state)
						onlineState.Update(OpcQuality.Good, "1");
					else
						onlineState.Update(OpcQuality.Good, "0");
				}
			}
		}



		/// <summary>
		/// Method that triggers externally the parse operation.  The parse operation takes data from the
		/// XmlTextReader from the IInSightConnection object to parse and update the active OpcItem objects.
		/// The instance method is multi threaded and a console application will not properly terminate while
		/// this method is operating if it is throwing exceptions.
		/// </summary>
		/// <param name="connection">The IInSightConnection to pull data from.</param>
		/// <param name="items">The IOpcItemSet object that has the active OpcItem objects to update.</param>
		/// <returns>Always false.</returns>
		public bool ParseStream(IInSightConnection connection, IOpcItemSet items)
		{
			try
			{
			_Connection = connection;
			// Clearing the reader makes the first ReadNext fetch a new packet from the connection
			// that was just assigned.
			_TextReader = null;
			_Items = items;

			// Must follow assignment of the connection and items, because ParserInit raises events
			// with _Connection.Owner and sends the startup requests.
			ParserInit();

				// Runs until the connection returns no more packets; the method always returns
				// false afterwards.
				while (this.ReadNext())
				{
					if (_ParseSwitch.TraceVerbose)
						Trace.WriteLine(string.Format("ParseStream {0} : {1}", _TextReader.NodeType.ToString(), _TextReader.Name), _TraceCategory);
					// The flag is cleared before each top-level node, so only a name change or job
					// change inside the current Cycle triggers an extra Update.
					_RequestUpdate = false;

                    switch (_TextReader.NodeType)
					{
                        // Parse the next element node
                        case XmlNodeType.Element :
                            switch (_TextReader.Name)
							{
                                // Parse cycle tag.  Cycle element is only complete if all of the end
                                // tags up to AcqSeqDone are found.
                                case "Cycle":
                                    using (TelvarenTrace.Comm.Opc.Server.TraceBlock("OpcCycle"))
                                    {
                                        // AcqSeqNum is read without a null check here, unlike the
                                        // Response case.
                                        if (_Items.AcquisitionCountIsConfigured)
                                            _Items["AcquisitionCount"].Update(OpcQuality.Good, _TextReader.GetAttribute("AcqSeqNum"));

                                        // Guard against calling read when the first call indicated the
                                        // element did not have a ending element.
		     							if (!_TextReader.IsEmptyElement && parseElements() && _RequestUpdate)
                                        {
                                            // Going to request another online stream, this only occurs
                                            // if a modification was detected
		     								++_Stats._NumberUpdatesRequested;
                                            // Sent only when the Cycle reached its end tag and a
                                            // name or job change was seen, so a cut-off Cycle does
                                            // not cause an extra request.
                                            _Connection.Send(@"Update" + "\r\n");
                                        }
		     							++_Stats._NumberCycles;
                                    }
                                    break;
                                    
                                // Parse one response element.
                                case "Response":
                                    using (TelvarenTrace.Comm.Opc.Server.TraceBlock("OpcResponse"))
                                    {
                                        if (_Items.AcquisitionCountIsConfigured)
                                        {
									        String AcqSeqNum = _TextReader.GetAttribute("AcqSeqNum");
									        if (AcqSeqNum != null)
                                            _Items["AcquisitionCount"].Update(OpcQuality.Good, AcqSeqNum);
                                        }

                                        // Determine which command this is and if it is supported.
						                if (_TextReader.GetAttribute("Cmd") == @"Update")
						                {
							                // Every cell is marked first and parseCell clears the
							                // mark on each one it sees, so after parsing only the
							                // cells missing from the response are still marked.
							                _Items.MarkCellsAsNotUpdated();

                                            // Parse only if an end element is not found.
                                            if (!_TextReader.IsEmptyElement)
                                                parseElements();

                                            // Cells still marked were missing from the full Update
                                            // response and are given ConfigurationError quality.
                                            _Items.UpdateAllMarkedCells(OpcQuality.ConfigurationError);
                                            UpdateComplete();
						                }
						                else if (_TextReader.GetAttribute("Cmd") == "UpdateJobStatus")
						                {
							                // This is an Update Job Status command so there isn't a 
							                // good way to see if the marked cells are up to date.

                                            if (!_TextReader.IsEmptyElement)
                                                parseElements();
						                }
						                else
						                {
                                            ++_Stats._NumberIgnores;

							                if (_ParseSwitch.TraceVerbose)
								                Trace.WriteLine("ParseStream ignoring unknown attribute", _TraceCategory);
						                }

				     					++_Stats._NumberResponses;
                                    }
                                    break;

                                // Ignore all other elements.
                                default:
		     						    ++_Stats._NumberIgnores;
                                    if (_ParseSwitch.TraceVerbose)
                                        Trace.WriteLine("Ignored SE", _TraceCategory);
                                    break;
                            }
                            break;

                        // Should never parse the end elements as the Cycle and Response cases read beyond
                        // their respective end elements.
                        case XmlNodeType.EndElement:
		 					switch (_TextReader.Name)    
		 					{
			 					case "Cycle":
			 					case "Response":
					                 break;

				                     default:
				                     {
					                     ++_Stats._NumberIgnores;
                                         if (_ParseSwitch.TraceVerbose)
                                             Trace.WriteLine("Ignored Ending Element", _TraceCategory);
					                     break;
				                     }
				                }
				                break;

                        case XmlNodeType.None:
                            if (_ParseSwitch.TraceVerbose)
                                Trace.WriteLine("ParseStream has no more nodes, resetting", _TraceCategory);
                            break;
			
                        default:
		     				    ++_Stats._NumberIgnores;
                            if (_ParseSwitch.TraceVerbose)
                                Trace.WriteLine("Ignored Other Elements", _TraceCategory);
                            break;
                    }
		        }
			}
		    catch (OpcXmlException opce)
		    {
				++_Stats._NumberExceptions;
				_Stats._LastExceptionMessage = "ParseStream->" + opce.Message;
				if (_ParseSwitch.TraceInfo)
					Trace.WriteLine(_Stats._LastExceptionMessage, _TraceCategory);
		    }
		    catch (FormatException fe)
		    {
				++_Stats._NumberExceptions;
				// A FormatException reaching here is assumed to come from an AcqSeqNum conversion,
				// since parseElements catches its own.
				_Stats._LastExceptionMessage = fe.Message + " AcqSeqNum format";
		    }
			
			return false;
        }

		/// <summary>
		/// Triggers the end process for the current instance.  This method triggers the 
		/// associated event and is provided for overriding and user use.
		/// </summary>
        internal virtual void UpdateComplete()
        {
			if (CycleParsed != null)
                CycleParsed(_Connection.Owner, new ParseEventArgs(null, ParseEvent.UpdateComplete));

			++_Stats._NumberUpdates;
		}

		/// <summary>
		/// Prepares the current instance for a parsing operation.  This method triggers the 
		/// associated events and is provided for overriding and user use.
		/// </summary>
        internal virtual void ParserInit()
        {
				// First Time Name Set Changed
			if (CycleParsed != null)
				CycleParsed(_Connection.Owner, new ParseEventArgs(null, ParseEvent.NameChange));

			// Resetting the state forces every online-state item to be written on the first
			// JobStatus of the new pass.
			_GlobalOnlineState = OpcInSight.OnlineStates.Uninitialized;

            if (!_StartupRequestsDisabled)
            {
                // Irrespective of any configured trigger the intial request for data is sent by the client
                // implemented by the InSight.Opc.Server library.  This client uses the JobStatus command
                // internally to update the current set of active job, job file, and online states.
                ++_Stats._NumberUpdateJobStatusRequested;
                // UpdateJobStatus is sent before Update so that job and online states are
                // requested ahead of the cell values.
                _Connection.Send("UpdateJobStatus\r\n");

                // Send off an update request start and initialize the current channel.
                ++_Stats._NumberUpdatesRequested;
                _Connection.Send("Update\r\n");
            }
        }

		/// <summary>
		/// Controls if this parser when initialized sends the startup requests that 
		/// get contents of the [Item] browse list.  Setting this to true will remove
		/// these requests.  This is false by default system wide.
		/// </summary>
		public bool StartupRequestsDisabled
		{
			set
			{
				_StartupRequestsDisabled = value;
			}
		}

		/// <summary>
		/// Gets the number of cells parsed.
		/// </summary>
        public int NumberCells
		{
			get
			{
				return _Stats._NumberCells;
			}
			set
			{
				// Assigning to value does not change anything, so setting this property has no
				// effect; the same holds for the other setters that assign to value.
				value = _Stats._NumberCells;
			}
		}

		/// <summary>
		/// Gets the count of cells not parsed do to configuration issues.  This is
		/// not an error as it indicated configuration issues.
		/// </summary>
        public int NumberCellsIgnored
		{
			get
			{
				return _Stats._NumberCellsIgnored;
			}
			set
			{
				value = _Stats._NumberCellsIgnored;
			}
		}

		/// <summary>
		/// Gets the number of OPC Result responses.
		/// </summary>
		public int NumberResponses
		{
			get
			{
				return _Stats._NumberResponses;
			}
			set
			{
				value = _Stats._NumberResponses;
			}
		}

		/// <summary>
		/// Gets the number of OPC Cycle responses received.
		/// </summary>
               public int NumberCycles
		{
			get
			{
				return _Stats._NumberCycles;
			}
			set
			{
				value = _Stats._NumberCycles;
			}
		}

		/// <summary>
		/// Gets the number of OPC NameChanged requests.
		/// </summary>
        public int NumberNameChanges
		{
			get
			{
				return _Stats._NumberNameChanges;
			}
			set
			{
				value = _Stats._NumberNameChanges;
			}
		}

		/// <summary>
		/// Gets the number of Job Status responses received.
		/// </summary>
        public int NumberJobStatus
		{
			get
			{
				return _Stats._NumberJobStatus;
			}
			set
			{
				value = _Stats._NumberJobStatus;
			}
		}

		/// <summary>
		/// Gets the number of updated cells.
		/// </summary>
        public int NumberUpdates
		{
			get
			{
				return _Stats._NumberUpdates;
			}
			set
			{
				value = _Stats._NumberUpdates;
			}
		}

		/// <summary>
		/// Gets the number of update requests generated.
		/// </summary>
        public int NumberUpdatesRequested
        {
            get
            {
                return _Stats._NumberUpdatesRequested;
            }
            set
            {
                _Stats._NumberUpdatesRequested = value;
            }
        }

		/// <summary>
		/// Gets the number of updatejobstatus requests generated.
		/// </summary>
        public int NumberUpdateJobStatusRequested
        {
            get
            {
                return _Stats._NumberUpdateJobStatusRequested;
            }
            set
            {
                _Stats._NumberUpdateJobStatusRequested = value;
            }
        }

		/// <summary>
		/// Gets the count of ignored elements from the parse stream.
		/// </summary>
        public int NumberIgnores
		{
			get
			{
				return _Stats._NumberIgnores;
			}
			set
			{
				_Stats._NumberIgnores = value;
			}
		}

		/// <summary>
		/// Gets the number of logged exceptions as the result of bad data.
		/// </summary>
		public int NumberExceptions
		{
			get
			{
				return _Stats._NumberExceptions;
			}
			set
			{
				_Stats._NumberExceptions = value;
			}
		}

		/// <summary>
		/// Gets the last exception that occured. 
		/// </summary>
        public string LastExceptionMessage
		{
			get
			{
				return _Stats._LastExceptionMessage;
			}
			set
			{
				_Stats._LastExceptionMessage = value;
			}
		}

		/// <summary>
		/// Resets the statistics of this parser to zero.
		/// </summary>
        public void Reset()
		{
			// Clears the counters in the shared stats object; _NumberNamesIgnored is kept
			// separately and is not reset.
			_Stats.Clear();
		}

		/// <summary>
		/// A handle to parser stats for reporting.
		/// </summary>
		protected ParserStats _Stats = new ParserStats();

		/// <summary>
		/// The trace switch for this parser.  Set using .config file directives.
		/// </summary>
        protected static TraceSwitch _ParseSwitch = new TraceSwitch("OpcParser", "Trace Level");
    }

 
}
