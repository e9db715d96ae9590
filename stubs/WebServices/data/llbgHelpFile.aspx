<!DOCTYPE html>
<!-- Stand-in data (stubs/WebServices), not the vendor's: the help pages. -->
<html><head><title>DraveTor help</title></head>
<body>
<h1>DraveTor help</h1>
<h2>Downloading trips</h2>
<p>Plug the logger into a USB port. DraveTor finds it, asks for its password and opens its vehicle.
Choose Download on the Device page; the trips appear on the Trips page, named after the nearest places.</p>
<h2>Reports</h2>
<p>Choose a financial year on the Reports page to make the summary or detailed logbook report.</p>
</body></html>
