#!/usr/bin/env bash
# Starts the stand-in for the vendor's web services (stubs/WebServices, not the real servers) as a proxy on
# 127.0.0.1:PORT (default 3128); DraveTor reaches it through its proxy setting. The first time it makes its own
# certificate authority (openssl, kept for the user in ~/.config/DraveTor stand-in CA/, so that every copy of the
# repository uses the same one) and makes Mono trust it (the user's store); it issues the certificate for the
# hosts the program names whenever that list or the authority changes. That certificate, tickets and the request
# log are kept in build/WebServices/.
#
#   stubs/WebServices/start.sh [PORT]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out="$here/../../build/WebServices"
mkdir -p "$out/certs"
cd "$out/certs"

# The fixed hosts in the code and every region's DomainName; the update hosts are subdomains of it.
domains=$(find "$here/../../DraveTor.UI" -name _regionalData.json -exec grep -hoi '"DomainName" *: *"[^"]*"' {} + | cut -d'"' -f4 | sort -u)
names=$(for host in dravetor.co.za vendor.example usage-stats.example $domains; do printf 'DNS:%s,DNS:*.%s,' "$host" "$host"; done)
names=${names%,}

ca="${XDG_CONFIG_HOME:-$HOME/.config}/DraveTor stand-in CA"
mkdir -p "$ca"
if [ ! -f "$ca/ca.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$ca/ca.key" -out "$ca/ca.crt" -days 3650 -subj "/CN=DraveTor stand-in web services CA" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
fi
cp "$ca/ca.crt" ca.crt
if [ ! -f host.pfx ] || [ "$(cat hosts)" != "$names" ] || ! openssl verify -CAfile ca.crt host.crt >/dev/null 2>&1; then
  printf 'subjectAltName=%s\nextendedKeyUsage=serverAuth\n' "$names" > host.ext
  openssl req -newkey rsa:2048 -nodes -keyout host.key -out host.csr -subj "/CN=DraveTor stand-in web services" 2>/dev/null
  openssl x509 -req -in host.csr -CA ca.crt -CAkey "$ca/ca.key" -CAcreateserial -days 825 -sha256 -extfile host.ext -out host.crt 2>/dev/null
  # Mono reads only the older PKCS#12 encryption.
  openssl pkcs12 -export -in host.crt -inkey host.key -out host.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
  echo "$names" > hosts
fi

# Mono's TLS looks certificates up in new-certs/Trust by subject hash. cert-sync makes the user's store hold
# exactly the list it is given, so the certificates already trusted there (but an older copy of this
# authority) are given along.
trust="$HOME/.config/.mono/new-certs/Trust"
trusted="$trust/$(openssl x509 -hash -noout -in ca.crt).0"
if [ ! -f "$trusted" ] || [ "$(openssl x509 -fingerprint -noout -in "$trusted")" != "$(openssl x509 -fingerprint -noout -in ca.crt)" ]; then
  cp ca.crt bundle.crt
  for file in "$trust"/*.0; do
    if [ -f "$file" ] && [ "$file" != "$trusted" ]; then cat "$file" >> bundle.crt; fi
  done
  cert-sync --quiet --user bundle.crt
fi

[ -f "$out/Debug/WebServices.exe" ] || dotnet build "$here/WebServices.csproj" -nologo -v q -clp:ErrorsOnly >&2
exec mono "$out/Debug/WebServices.exe" "$here/data" "$out/state" "$out/certs/host.pfx" "${1:-3128}"
