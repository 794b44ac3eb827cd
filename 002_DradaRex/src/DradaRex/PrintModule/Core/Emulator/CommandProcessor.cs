using System;
using System.Collections.Generic;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Emulator
{
    internal class CommandProcessor : ICommandProcessor
    {
		#region Properties

		private readonly CommandFactory commandFactory;
		private readonly DeviceSession session;

		private DeviceSession Session
		{
			get { return session; }
		}

		#endregion

		public CommandProcessor(DeviceSession session)
		{
			this.session = session;
			commandFactory = new CommandFactory(session);
		}

		#region Methods

		public byte[] Process(byte[] request)
		{
			Packet requestPacket = new Packet(request);
			Packet responsePacket = Execute(requestPacket);

			List<byte> result = new List<byte> { requestPacket.Code };
			result.AddRange(responsePacket.Data);
			return result.ToArray();
		}

		private Packet Execute(Packet request)
		{
			Command command = null;
			try
			{
				Session.Stopwatch.Start();
				Session.BeginCommand();

				command = commandFactory.Create(request);
				Session.CurrentCommand = command;
				Logger.Info("Executing command {0}", new object[] { command.Name });

				Packet response = command.Execute();
				if (ReferenceEquals(response.Code, ResponseCodes.Accepted) || ReferenceEquals(response.Code, ResponseCodes.Completed))
				{
					ChangeState(command.NextState);
				}
				if (ReferenceEquals(response.Code, ResponseCodes.Reset))
				{
					ChangeState(DeviceState.Initial);
				}

				command.Complete();
				return response;
			}
			catch (Exception ex)
			{
				Logger.Error("Command execution failed: " + (ex == null ? null : ex.ToString()), new object[0]);
				return new Packet(request, ResponseCodes.Error);
			}
			finally
			{
				Logger.Info("Command {0} executed in {1} ms", new object[] { command?.Name ?? "unknown", Session.Stopwatch.ElapsedMilliseconds });
				Session.Stopwatch.Reset();
			}
		}

		private void ChangeState(DeviceState state)
		{
			if (state == null || ReferenceEquals(Session.State, state))
			{
				return;
			}

			Session.State = state;
		}

		#endregion

		internal class StateChangedEventArgs : EventArgs
		{
			private readonly DeviceState oldState;
			private readonly DeviceState newState;

			public StateChangedEventArgs(DeviceState oldState, DeviceState newState)
			{
				this.oldState = oldState;
				this.newState = newState;
			}

			public DeviceState OldState
			{
				get { return oldState; }
			}

			public DeviceState NewState
			{
				get { return newState; }
			}
		}
	}
}
