/*
 * Parses history packets from a binary reader and keeps the latest inspection state plus the Smart
 * Link values collected for one image. ProcessPacket reads a one-byte packet type and then the
 * fields of that type in wire order. A SystemState packet replaces the stored state and raises
 * change flags when an earlier initialized state differs in Inspecting or InspectionProduct. A
 * SmartLinkTable packet stores one tag/string pair in a dictionary tied to a single image ID. The
 * change flags are only set to true here, so callers clear them through the property setters after
 * reacting.
 */
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Intellect.Internal;

namespace Cognex.Telvaren.Intellect.Internal
{
	internal class TelvarenIntellectReceivedHistory
	{
		public TelvarenIntellectInspectionState InspectionState { get { return _inspectionState; } }
		public TelvarenIntellectSmartLinkOutput SmartLinkOutput { get { return _smartLinkOutput; } }
		/// <summary>
		/// Setter exists so the caller can clear the flag; ProcessPacket never resets it to false.
		/// </summary>
		public bool InspectionProductChanged { get { return _inspectionProductChanged; } set { _inspectionProductChanged = value; } }
		public bool InspectionModeChanged { get { return _inspectionModeChanged; } set { _inspectionModeChanged = value; } }
        public void ProcessPacket( TelvarenIntellectBinaryReader response, int expectedImageId, short productId )
        {
		    // A type byte other than 5 or 11 matches no case, so the rest of the packet is left
		    // unread.
		    TelvarenIntellectHistoryPacketType historyPacketType = ( TelvarenIntellectHistoryPacketType ) response.ReadUInt8( );

			switch ( historyPacketType )
			{
				case TelvarenIntellectHistoryPacketType.SystemState:
            		// Each read advances the reader, so the read order must match the packet
            		// layout exactly.
            		TelvarenIntellectInspectionState newInspectionState = new TelvarenIntellectInspectionState();
		            newInspectionState.Inspecting = response.ReadPlusMinus();
		            newInspectionState.InternalTrigger = response.ReadPlusMinus();
		            newInspectionState.DigitalSelection = response.ReadPlusMinus();
		            newInspectionState.TriggerPeriod = response.ReadInt32();
		            newInspectionState.CpuLoad = response.ReadUInt8();
		            newInspectionState.FlashAvailable = response.ReadInt32();
		            newInspectionState.Clock = response.ReadUInt32();
		            newInspectionState.CpuLoad = response.ReadUInt8();
		            newInspectionState.CcdType = response.ReadInt16();
		            newInspectionState.InspectionProduct = response.ReadInt16();

		            // initialized
		            newInspectionState.Initialized = true;

					// if the InspectionState struct has been initialized
					// see if those fields of the state have changed and let the user know
					if ( _inspectionState.Initialized )
					{
						// check for changes
						if ( _inspectionState.Inspecting != newInspectionState.Inspecting )
							_inspectionModeChanged = true;

						// Flags are raised only after a first state exists; the very first
						// SystemState packet never reports a change.
						if ( _inspectionState.InspectionProduct != newInspectionState.InspectionProduct )
							_inspectionProductChanged = true;
					}

					// copy the data in and update the flags
					this._inspectionState = newInspectionState;
					break;

				case TelvarenIntellectHistoryPacketType.SmartLinkTable:
					int imageId = response.ReadInt32();

					// An expected ID of 0 turns the check off; with 42 expected and 43 received, a
					// communication exception is thrown before anything is stored.
					if ( ( 0 != expectedImageId ) && ( imageId != expectedImageId ) )
						throw new TelvarenCommunicationException( );

		            // A new image ID starts a fresh dictionary, dropping every value collected for
		            // the previous image.
		            if ( !_smartLinkOutput.Initialized || ( _smartLinkOutput.ImageId != imageId ) )
		            {
		                _smartLinkOutput.ImageId = imageId;
		                _smartLinkOutput.Values = new System.Collections.Generic.Dictionary<ushort, string>( );
                		_smartLinkOutput.Initialized = true;
            		}

		            ushort tag = response.ReadUInt16();
		            short totalSize = response.ReadInt16( );
		            short thisSize = response.ReadInt16( );
            		short offset = response.ReadInt16( );
            		string dataStorage = response.ReadString();

            		// A repeated tag for the same image overwrites its earlier string.
            		_smartLinkOutput.Values[tag] = dataStorage;
		            break;
			}
        }

        public void ProcessPacket(TelvarenIntellectBinaryReader response)
		{
            // Passing 0 as the expected image ID skips the image-ID check.
            ProcessPacket(response, 0, 0);
        }

		/// <summary>
		/// Starts as a default struct with Initialized false until the first SystemState packet
		/// arrives.
		/// </summary>
		private TelvarenIntellectInspectionState _inspectionState;
		private TelvarenIntellectSmartLinkOutput _smartLinkOutput;
		private bool _inspectionProductChanged;
		private bool _inspectionModeChanged;
	}
}
