/*
 * Event signature taking the sender and a plain EventArgs, with no extra data.
 */
using System;

namespace DraveTor.BusinessObjects
{
    public delegate void DatabaseCorruptHandler(object sender, EventArgs e);
}
