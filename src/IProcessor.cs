/*
 * Contract for handlers that apply one received message to the main form.
 */
using System.Net;
using Base.Messages;

namespace Client.Processor
{
    public interface IProcessor
    {
        void Execute(MainForm context, Message message, IPEndPoint senderEndPoint);
    }
}
